/*
 * Base for each UI screen. Its CanvasGroup fades in on open and fades out on close using DOTween,
 * and the screen accepts raycasts only while fully opaque, so clicks cannot land on a screen that
 * is still fading.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 一个基本的场景
/// </summary>
[RequireComponent(typeof(CanvasGroup))]
public class SceneCtrl : MonoBehaviour, ICanvasRaycastFilter
{
    [HideInInspector]
    public CanvasGroup cg;

    /// <summary>
    /// 透明度为1时才接收射线
    /// </summary>
    /// <param name="sp"></param>
    /// <param name="eventCamera"></param>
    /// <returns></returns>
    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        // This is an exact comparison: any alpha below 1, including values during a fade, blocks
        // hits.
        return CG.alpha == 1;
    }

    /// <summary>
    /// 获取组建CanvasGroup
    /// </summary>
    public CanvasGroup CG
    {
        get
        {
            if (cg == null)
            {
                cg = GetComponent<CanvasGroup>();
            }
            // Fallback that adds the component, so CG never returns null.
            if (cg == null)
            {
                cg = gameObject.AddComponent<CanvasGroup>();
            }
            return cg;
        }
    }

    //以后的场景如果比较简单，基本上都可以通过两个简单的方法实现打开关闭的表演
    /// <summary>
    /// 开始场景表演
    /// </summary>
    public virtual void OpenScene()
    {
        // Killing the tween first stops a pending close from deactivating the object after this
        // open.
        CG.DOKill();
        CG.alpha = 0;
        gameObject.SetActive(true);
        // SetUpdate(true) makes the 0.2 s fade ignore Time.timeScale.
        CG.DOFade(1, 0.2f)
            .SetUpdate(true)
            .SetEase(Ease.Linear);
    }
    /// <summary>
    /// 结束场景表演
    /// </summary>
    public virtual void CloseScene()
    {
        CG.DOFade(0, 0.2f)
            .SetUpdate(true)
            .SetEase(Ease.Linear)
            .OnComplete(() => gameObject.SetActive(false));
    }
}

/*
 * Keeps a stack of open screens and runs their transitions. Awake finds one SceneCtrl per
 * SceneName under MainCanvas and builds an invisible blocker. OpenScene pushes a screen, layers it
 * above earlier ones and blocks input briefly. CloseScene and CloseAll remove entries, and
 * ChangeTo replaces all open screens with one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 用于对场景的管理
/// </summary>
public class SceneManager : MonoBehaviour
{
    public static SceneManager instance;//单例
    /// <summary>
    /// none must stay last, because its numeric value is used as the count of real screens.
    /// </summary>
    public enum SceneName { Game, Finish, Title,GameOver,none };//定义对应场景

    /// <summary>
    /// Kept in opening order, so the last element is the top screen. The same name can be added
    /// twice.
    /// </summary>
    public static List<SceneName> SceneList = new List<SceneName>();//保存现在开启的场景

    /// <summary>
    /// 当前现实的场景
    /// </summary>
    public static SceneName CurrentScene
    {
        get
        {
            if (SceneList.Count == 0)
            {
                return SceneName.none;
            }
            return SceneList[SceneList.Count - 1];
        }
    }
    /// <summary>
    /// 之前的场景
    /// </summary>
    public static SceneName LastScene
    {
        get
        {
            if (SceneList.Count <= 1)
            {
                return SceneName.none;
            }
            return SceneList[SceneList.Count - 2];
        }
    }

    public static SceneName NextScene;//即将跳转到的场景
    public static SceneName LastChangeScene;//上次进行场景跳转
    public Transform MainCanvas;
    [HideInInspector]
    public SceneCtrl[] Scenes;
    GameObject ForbidClickObj;//用于防止跳转时重复点击
    private void Awake()
    {
        instance = this;
        // Each MainCanvas child must be named exactly like its enum value, such as "GameOver". If
        // a child is missing, Find returns null and the GetComponent call throws.
        Scenes = new SceneCtrl[(int)SceneName.none];

        for (int i = 0; i < (int)SceneName.none; i++)
        {
            Scenes[i] = MainCanvas.Find(((SceneName)i).ToString()).GetComponent<SceneCtrl>();
        }
        ForbidClickObj = new GameObject();
        ForbidClickObj.name = "ForbidClick";

        Image img = ForbidClickObj.AddComponent<Image>();
        // Transparent white: it catches raycasts without being visible.
        img.color = Color.white * 0;
        ForbidClickObj.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width,Screen.height)/100;
        //↑animator播放DefaultPosition时修改了锚点和坐标，但它们的值相乘不变。正好可以用来设置合适的画幅。
        ForbidClickObj.transform.SetParent(MainCanvas);
        ForbidClickObj.transform.SetAsLastSibling();
        ForbidClickObj.transform.SetLocalPositionZ(-9.5f);
        ForbidClickObj.SetActive(false);
    }

    /// <summary>
    /// 跳转场景
    /// </summary>
    /// <param name="scenename"></param>
    public void ChangeTo(SceneName scenename)
    {
        // The top screen is read before CloseAll empties the list.
        LastChangeScene = CurrentScene;
        CloseAll();
        OpenScene(scenename);
    }

    public void OpenScene(SceneName scenename)
    {
        SceneList.Add(scenename);

        // Each stacked screen sits 2 units further toward -Z: the first at 0, the second at -2,
        // the third at -4.
        Scenes[(int)scenename].transform.SetPositionZ(-SceneList.Count * 2 + 2);
        // This places the screen second to last, below whatever child is last, such as the blocker
        // that Awake put last.
        Scenes[(int)scenename].transform.SetSiblingIndex(MainCanvas.childCount - 2);
        // Input is blocked for 0.2 s, which matches the fade-in.
        StartCoroutine(CantClick(0.2f));   //防止点击错误以BUG的形式表现出来
        Scenes[(int)scenename].OpenScene();
    }

    IEnumerator CantClick(float t)
    {
        ForbidClick(true);
        yield return new WaitForSeconds(t);
        ForbidClick(false);
    }

    public void ForbidClick(bool isforbid)
    {
        ForbidClickObj.SetActive(isforbid);
    }
    public void CloseScene(SceneName scenename)
    {
        // Closing a name that is not open does nothing. Otherwise only its first entry is removed.
        if (SceneList.Contains(scenename) == false)
        {
            return;
        }
        Scenes[(int)scenename].CloseScene();
        SceneList.Remove(scenename);
    }

    public void CloseAll()
    {
        foreach (SceneName scnname in SceneList)
        {
            Scenes[(int)scnname].CloseScene();
        }
        SceneList.Clear();
    }
}

/*
 * Title screen. It shows the banner whenever it is enabled, then waits up to 6 s for the ad
 * location to report Open and shows the banner again either way.
 */
using System.Collections;
using BelviNia.Tools;
using BelviNia.EvviTec.Ads;


public class TitleScene : SceneCtrl
{
    private void OnEnable()
    {
        TJSDK.Instance.ShowBanner(null, null);
        StartCoroutine("AdShow");
    }

    IEnumerator AdShow()
    {
        if (TJSDK.Instance.GetAdLocState() != AdLocation.AdLocState.Open)
        {
            yield return new UnityEngine.WaitForSeconds(2.0f);
        }
        if (TJSDK.Instance.GetAdLocState() != AdLocation.AdLocState.Open)
        {
            yield return new UnityEngine.WaitForSeconds(1.0f);
        }
        if (TJSDK.Instance.GetAdLocState() != AdLocation.AdLocState.Open)
        {
            yield return new UnityEngine.WaitForSeconds(3.0f);
        }
        TJSDK.Instance.ShowBanner(null,null);
    }

    /// <summary>
    /// Replaces every open screen with Game, then plays a sound.
    /// </summary>
    public void GameStart()
    {
        SceneManager.instance.ChangeTo(SceneManager.SceneName.Game);
        AudioManager.Play(2, false);
    }
}

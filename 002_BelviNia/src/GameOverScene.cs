/*
 * Continue prompt. A three-second countdown leads to the Finish screen unless a rewarded ad
 * completes; a completed ad stops the countdown, revives the player and closes this screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using BelviNia.TJIOS;
using BelviNia.Tools;


public class GameOverScene : SceneCtrl {
    public Text Seconds;
    private void OnEnable()
    {
        // The coroutine is started by name so that Resurrect can stop it with StopCoroutine using
        // the same string.
        StartCoroutine("IE_ReadTime");
    }
    IEnumerator IE_ReadTime()
    {
        AudioManager.Play(1, false);
        Seconds.text = "3";
        yield return new WaitForSeconds(1);
        Seconds.text = "2";
        yield return new WaitForSeconds(1);
        Seconds.text = "1";
        yield return new WaitForSeconds(1);

        SceneManager.instance.ChangeTo(SceneManager.SceneName.Finish);
    }

    public void Resurrect()
    {
        TJSDK.Instance.ShowRewardAd((ok) =>
        {
            // If the ad fails, a toast is shown and the countdown keeps running.
            if (!ok)
            {
                TJSDK.Instance.toastText("暂无广告");
                return;
            }
            AudioManager.Stop(1);
            StopCoroutine("IE_ReadTime");
            GameCtrl.instance.Resurrect();
            SceneManager.instance.CloseScene(SceneManager.SceneName.GameOver);
        });
    }
}

/*
 * End-of-run screen. Each time it is enabled, it plays a sound, shows GameCtrl's score and record,
 * requests interstitial and banner ads, and starts the icon promotion.
 */
using UnityEngine;
using UnityEngine.UI;
using BelviNia.TJIOS;
using BelviNia.Tools;


public class FinishScene : SceneCtrl
{
    public Text Text_Score;
    public Text Text_Record;

    private void OnEnable()
    {
        AudioManager.Play(13, false);
        Text_Score.text = GameCtrl.Score.ToString();
        Text_Record.text = GameCtrl.Record.ToString();

        TJSDK.Instance.ShowInsert(null, null);
        TJSDK.Instance.ShowBanner(null,null);
        PushIconPanel.Instance.PushClick();
    }

    /// <summary>
    /// 重新开始
    /// </summary>
    public void Restart()
    {
        // Game state is reset first, and then every open screen is replaced by Game.
        GameCtrl.GameRestart();
        SceneManager.instance.ChangeTo(SceneManager.SceneName.Game);
    }
}

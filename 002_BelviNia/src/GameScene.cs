/*
 * Each time the play screen is enabled, the promotion icon is hidden.
 */
using UnityEngine;


public class GameScene : SceneCtrl {

    private void OnEnable()
    {
        PushIconPanel.Instance.PushIconClose();
    }

}

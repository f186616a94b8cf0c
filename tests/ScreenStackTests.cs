/*
 * Exercises SceneManager's stack of screens once the Main scene is loaded and Title is the only
 * open screen. Each test calls OpenScene, ChangeTo, CloseScene or CloseAll, then advances time
 * with Run so the fades can finish. It then checks SceneList, the last-scene fields, z-depth,
 * sibling order, CanvasGroup alpha, raycast acceptance and the ForbidClick blocker.
 */
using UnityEngine;
using Xunit;
using SN = SceneManager.SceneName;

public class ScreenStackTests : EngineTest
{
    static SceneManager M => SceneManager.instance;
    /// <summary>
    /// Scenes is indexed by the enum's integer value, so its order must follow SceneName.
    /// </summary>
    static SceneCtrl S(SN n) => M.Scenes[(int)n];

    public ScreenStackTests()
    {
        Load("Main");
        // The 0.3 s run lets Title's opening fade and its click blocker finish before any test
        // starts.
        Run(0.3f);
    }

    [Fact]
    public void ChangeToReplacesStack()
    {
        M.OpenScene(SN.Finish);
        M.ChangeTo(SN.Game);
        Assert.Equal(new[] { SN.Game }, SceneManager.SceneList);
        // LastChangeScene holds the screen that was on top before the change, which is Finish
        // here.
        Assert.Equal(SN.Finish, SceneManager.LastChangeScene);
        Run(0.25f);
        Assert.False(S(SN.Title).gameObject.activeSelf || S(SN.Finish).gameObject.activeSelf);
        Assert.True(S(SN.Game).gameObject.activeSelf);
    }

    [Fact]
    public void OpenSceneStacksCloserAndAbove()
    {
        M.OpenScene(SN.Finish);
        M.OpenScene(SN.Game);
        Assert.Equal(new[] { SN.Title, SN.Finish, SN.Game }, SceneManager.SceneList);
        Assert.Equal(SN.Finish, SceneManager.LastScene);
        // Each pushed screen sits 2 units nearer on z than the one below it: 0, -2, -4.
        Assert.Equal(new[] { 0f, -2f, -4f }, new[] { S(SN.Title).transform.position.z, S(SN.Finish).transform.position.z, S(SN.Game).transform.position.z });
        Assert.True(S(SN.Finish).transform.GetSiblingIndex() < S(SN.Game).transform.GetSiblingIndex());
    }

    [Fact]
    public void CloseSceneNotOpenDoesNothing()
    {
        M.CloseScene(SN.Finish);
        Run(0.3f);
        Assert.Equal(new[] { SN.Title }, SceneManager.SceneList);
        Assert.True(S(SN.Title).gameObject.activeSelf);
        Assert.Equal(1, S(SN.Title).CG.alpha);
    }

    [Fact]
    public void CloseAllEmptiesStack()
    {
        M.OpenScene(SN.Finish);
        M.CloseAll();
        Assert.Empty(SceneManager.SceneList);
        Assert.Equal(SN.none, SceneManager.CurrentScene);
        Run(0.25f);
        Assert.False(S(SN.Title).gameObject.activeSelf || S(SN.Finish).gameObject.activeSelf);
    }

    [Fact]
    public void ScreensFadeAndIgnoreTapsMidFade()
    {
        var s = S(SN.Finish);
        M.OpenScene(SN.Finish);
        Assert.Equal(0, s.CG.alpha);
        Run(0.1f);
        // A fade takes about 0.2 s, so alpha is near 0.5 at 0.1 s. Taps are refused until alpha
        // reaches 1.
        Assert.InRange(s.CG.alpha, 0.4f, 0.6f);
        Assert.False(s.IsRaycastLocationValid(Vector2.zero, null));
        Run(0.1f);
        Assert.Equal(1, s.CG.alpha);
        Assert.True(s.IsRaycastLocationValid(Vector2.zero, null));
        M.CloseScene(SN.Finish);
        Run(0.1f);
        Assert.InRange(s.CG.alpha, 0.4f, 0.6f);
        // A closing screen stays active until its fade-out ends and only then is switched off.
        Assert.True(s.gameObject.activeSelf);
        Run(0.1f);
        Assert.False(s.gameObject.activeSelf);
    }

    [Fact]
    public void ReopenDuringFadeOutStaysOpen()
    {
        M.CloseScene(SN.Title);
        Run(0.1f);
        // Reopening halfway through the fade-out must cancel the pending deactivation and fade
        // back to full alpha.
        M.OpenScene(SN.Title);
        Run(0.3f);
        Assert.True(S(SN.Title).gameObject.activeSelf);
        Assert.Equal(1, S(SN.Title).CG.alpha);
    }

    [Fact]
    public void BlockerSwallowsTapsForFifthOfSecond()
    {
        Assert.Null(GameObject.Find("ForbidClick"));
        M.OpenScene(SN.Finish);
        // At 0.15 s the ForbidClick blocker still exists, and it is gone by 0.2 s.
        Run(0.15f);
        Assert.NotNull(GameObject.Find("ForbidClick"));
        Run(0.05f);
        Assert.Null(GameObject.Find("ForbidClick"));
    }
}

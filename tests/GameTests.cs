/*
 * Plays the game end to end: Load builds the Main scene, Play presses start, and Hop jumps by
 * holding the touch area for a time proportional to the distance to the next block, so a test
 * steers each landing by how far short of or past the centre it aims. Countdown chains these into
 * a run ending with 14 points, which opens the results countdown; the tests then check scores,
 * scenes, saved values, ads and effects after running game time.
 */
using UnityEngine;
using Xunit;
using SN = SceneManager.SceneName;

public class GameTests : EngineTest
{
    static GameCtrl G => GameCtrl.instance;
    static T On<T>() where T : Object => Object.FindObjectOfType<T>();

    static void Play()
    {
        Load("Main");
        On<TitleScene>().GameStart();
        Run(0.3f);
    }

    /// <summary>Holds the touch area as the host does, long enough to jump <paramref name="dist"/> units.</summary>
    static void Hold(float dist)
    {
        var pc = On<PlayerCtrl>();
        pc.OnPointerDown(null);
        // Hold time is distance over 6, so the test expects the jump to grow 6 units per second
        // held; 3 units means a 0.5 s hold.
        Run(dist / 6);
        pc.OnPointerUp(null);
        EngineLoop.Frame();
    }

    /// <summary>Jumps to <paramref name="off"/> short of the next block's centre, then waits.</summary>
    static void Hop(float off = 0, float wait = 1.1f)
    {
        // Positive off lands short of the centre and negative off overshoots; Hop(0.5f) still
        // lands but off-centre, and Hop(-2) misses the block.
        Hold((GameCtrl.NextStep.transform.position - G.Player.position).magnitude - off);
        Run(wait);
    }

    static void Countdown()
    {
        Play();
        for (int i = 0; i < 4; i++) Hop();
        // The asserted totals fit centre landings worth 2, 3, 4 and 5 in a row: 2 + 3 + 4 + 5 =
        // 14, while an off-centre landing scores 1 and restarts the series.
        Assert.Equal(14, GameCtrl.Score);
        Hop(-2);
        Run(1);
    }

    [Fact]
    public void StartOpensTitleWithSdkAndBanner()
    {
        Load("Main");
        Assert.Equal(new[] { SN.Title }, SceneManager.SceneList);
        Assert.NotNull(GameObject.Find("TJSDK"));
        Run(0.1f);
        Assert.Contains("曝光Banner广告", Log);
    }

    [Fact]
    public void GameStartOpensGame()
    {
        Play();
        Assert.Equal(new[] { SN.Game }, SceneManager.SceneList);
        Assert.Null(On<TitleScene>());
        Assert.Equal("- 0 -", G.Text_Score.text);
    }

    [Fact]
    public void LandingsScoreWithCombos()
    {
        Play();
        Hop();
        Hop();
        Assert.Equal(5, GameCtrl.Score);
        Hop(0.5f);
        // The off-centre landing adds 1, and the next centre landing adds 2 rather than 4, so the
        // series began again.
        Assert.Equal(6, GameCtrl.Score);
        Hop();
        Assert.Equal(8, GameCtrl.Score);
        Assert.Equal("- 8 -", G.Text_Score.text);
    }

    [Fact]
    public void LongJumpMissesAndEndsRun()
    {
        Play();
        Hop(-2);
        Assert.False(GameCtrl.Bo_GameStart);
        // The player's body is handed to physics to fall, and a second later the run ends on
        // Finish, with no countdown at 0 points.
        Assert.False(G.Anim_Player.GetComponent<Rigidbody>().isKinematic);
        Run(1);
        Assert.Equal(new[] { SN.Finish }, SceneManager.SceneList);
    }

    [Fact]
    public void TinyHopOnOwnBlockNeitherScoresNorEnds()
    {
        Play();
        var cur = GameCtrl.CurrentStep;
        // 0.3 units means a 0.05 s hold, too short to leave the block: the player stays, scores
        // nothing, and the run goes on.
        Hold(0.3f);
        Run(3);
        Assert.Equal(cur, GameCtrl.CurrentStep);
        Assert.True(GameCtrl.Bo_GameStart);
        Assert.Equal(0, GameCtrl.Score);
        Assert.Equal(new[] { SN.Game }, SceneManager.SceneList);
    }

    [Fact]
    public void VerseSignsShowSayingAndIdPersists()
    {
        PlayerPrefs.SetInt("PoetryID", 1);
        Play();
        Hop();
        Hop();
        // Starting at index 1, the first two next blocks carry no sign, the third and fourth show
        // successive verses, and the fifth has none again.
        Assert.False(GameCtrl.NextStep.Board.gameObject.activeSelf);
        Hop();
        Assert.True(GameCtrl.NextStep.Board.gameObject.activeSelf);
        Assert.Equal("每天提升正能量", GameCtrl.NextStep.Text_Board.text);
        Hop();
        Assert.Equal("心中充满小太阳", GameCtrl.NextStep.Text_Board.text);
        Assert.Equal(2, DataManager.ID);
        Hop();
        Assert.False(GameCtrl.NextStep.Board.gameObject.activeSelf);
        Application.Quit();
        EngineLoop.Reset();
        // The advanced index must outlive a quit and an engine reset, so it has to reach
        // PlayerPrefs storage before then.
        Assert.Equal(2, PlayerPrefs.GetInt("PoetryID"));
    }

    [Theory]
    [InlineData(1.1f, false, false)]
    [InlineData(0.5f, true, false)]
    [InlineData(0.5f, true, true)] // cancelled during its countdown
    public void ExplodingBlockKillsPlayerStillOnIt(float wait, bool survives, bool cancel)
    {
        Play();
        // Hops up to 30 times until standing on an exploding block, lingering wait seconds after
        // each landing.
        for (int i = 0; i < 30 && !GameCtrl.CurrentStep.Bo_Explode; i++) Hop(0, wait);
        Assert.True(GameCtrl.CurrentStep.Bo_Explode);
        if (cancel) GameCtrl.CurrentStep.CancelExplode();
        else if (survives) Hop(0, wait);
        Run(1.5f);
        Assert.Equal(survives, GameCtrl.Bo_GameStart);
        Run(2);
        Assert.Equal(survives ? SN.Game : SN.GameOver, SceneManager.CurrentScene);
    }

    [Fact]
    public void CountdownAboveTenCountsThenOpensResults()
    {
        Countdown();
        Assert.Equal(new[] { SN.Game, SN.GameOver }, SceneManager.SceneList);
        var s = On<GameOverScene>().Seconds;
        Assert.Equal("3", s.text);
        Run(1);
        Assert.Equal("2", s.text);
        Run(1);
        Assert.Equal("1", s.text);
        Run(1);
        Assert.Equal(new[] { SN.Finish }, SceneManager.SceneList);
    }

    [Fact]
    public void LateResurrectAfterRewardedAdResumesOnNextBlockOnce()
    {
        Countdown();
        // 2.8 s into the three-second countdown, so Resurrect comes just before results would
        // close.
        Run(2.8f);
        var next = GameCtrl.NextStep;
        UnityEngine.Random.InitState(0);
        On<GameOverScene>().Resurrect();
        Run(0.5f);
        Assert.Contains("Main showIncent", Log);
        Assert.Equal(new[] { SN.Game }, SceneManager.SceneList);
        Assert.Equal(next, GameCtrl.CurrentStep);
        Assert.Equal(next.transform.position, G.Player.position);
        Run(3);
        Assert.Equal(SN.Game, SceneManager.CurrentScene);
        Hop();
        Assert.True(GameCtrl.Score > 14);
        Hop(-2);
        Run(1);
        // Though the score is above 14, this miss goes straight to Finish with no second
        // countdown.
        Assert.Equal(new[] { SN.Finish }, SceneManager.SceneList);
    }

    [Fact]
    public void ResurrectWithoutAdToastsAndCountdownGoesOn()
    {
        Countdown();
        UnityEngine.Random.InitState(0);
        // The network reports no fill (the stand-ins keep Xiaomi's rewarded video ready for good).
        Native.UnityPlayer.UnitySendMessage("TJSDK", "OnADCallBack", "Incent|onNoAD|无广告");
        On<GameOverScene>().Resurrect();
        Run(0.1f);
        Assert.Contains("[Toast] 暂无广告", Log);
        Run(3);
        Assert.Equal(new[] { SN.Finish }, SceneManager.SceneList);
    }

    [Fact]
    public void ResultsShowScoreAndRecordWhichPersists()
    {
        Play();
        Hop(0.5f);
        Hop(-2);
        Run(1);
        var f = On<FinishScene>();
        Assert.Equal("1", f.Text_Score.text);
        Assert.Equal("1", f.Text_Record.text);
        Application.Quit();
        // The record is read back after a quit and an engine reset, so it must have been stored.
        EngineLoop.Reset();
        Assert.Equal(1, GameCtrl.Record);
    }

    [Fact]
    public void LowerScoreKeepsRecord()
    {
        PlayerPrefs.SetInt("Record", 50);
        Play();
        Hop(0.5f);
        Hop(-2);
        Run(1);
        Assert.Equal("50", On<FinishScene>().Text_Record.text);
        Assert.Equal(50, GameCtrl.Record);
    }

    [Fact]
    public void RestartResetsScoreBlocksAndCamera()
    {
        Play();
        Hop(0.5f);
        Hop(-2);
        Run(1);
        On<FinishScene>().Restart();
        Run(0.1f);
        Assert.Equal(new[] { SN.Game }, SceneManager.SceneList);
        Assert.Equal(0, GameCtrl.Score);
        Assert.Equal("- 0 -", G.Text_Score.text);
        // A restart leaves exactly two blocks, with block and player at the origin and the camera
        // back at (2, 9.7, -11).
        Assert.Equal(2, Object.FindObjectsOfType<Step>().Length);
        Assert.Equal(Vector3.zero, GameCtrl.CurrentStep.transform.position);
        Assert.Equal(Vector3.zero, G.Player.position);
        Assert.Equal(new Vector3(2, 9.7f, -11), G.GameCamera.position);
        Assert.True(GameCtrl.Bo_GameStart);
    }

    [Fact]
    public void SoundSwitchMutesAndPersists()
    {
        Load("Main");
        AudioManager.Switch = false;
        Assert.Equal(0, AudioListener.volume);
        Application.Quit();
        EngineLoop.Reset();
        // The muted switch survives quit and reload, so loading Main again applies volume 0 before
        // any setter runs.
        Load("Main");
        Assert.Equal(0, AudioListener.volume);
        Assert.False(AudioManager.Switch);
        AudioManager.Switch = true;
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void PromotionIconShowsOpensAndHides()
    {
        Load("Main");
        var p = PushIconPanel.Instance;
        Run(1.1f);
        var app = BelviNia.EvviTec.TJMiniAd.TJMain.Instance.GetIconData();
        Assert.True(p.icon_image.enabled);
        Assert.Equal(app.iconSprite, p.icon_image.sprite);
        p.PushIconClickUrl();
        Assert.Contains("[OpenURL] " + app.link, Log);
        On<TitleScene>().GameStart();
        Run(0.2f);
        Assert.False(p.icon_image.enabled || p.icon_close.enabled);
    }

    [Fact]
    public void FpsCounterShowsSixty()
    {
        Load("Main");
        Run(1.5f);
        Assert.Equal("60 fps", On<FPS>().GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void BallEffectRotatesAndSettles()
    {
        Load("Main");
        var ef = On<G2BallEF>();
        Run(0.5f);
        var m = ef.GetComponent<SpriteRenderer>().material;
        // After 0.5 s the force is near 0.15 and the sprite sits about 15 degrees back from 360; a
        // second later the force has settled at 0.
        Assert.InRange(m.GetFloat("_MoveForce"), 0.14f, 0.16f);
        Assert.InRange(ef.transform.localEulerAngles.z, 344, 346);
        Run(1);
        Assert.Equal(0, m.GetFloat("_MoveForce"));
    }
}

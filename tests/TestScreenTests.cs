/*
 * Loads each demo scene and presses its IMGUI buttons through EngineLoop.Click. It checks that
 * every button writes the expected text to Log, and in the TJAP demo also to TJAP.log. It also
 * checks that the demos lead back to the main Demo scene and that Escape quits from each of them.
 */
using BelviNia.EvviTec.Ads;
using BelviNia.EvviTec.TJMiniAd;
using UnityEngine;
using Xunit;

public class TestScreenTests : EngineTest
{
    /// <summary>Clicks an IMGUI button and checks what it printed.</summary>
    void Click(string label, string printed = "")
    {
        // Only text written after the click counts. With the default empty string the check always
        // passes, so the button is just pressed.
        int n = Log.Length;
        EngineLoop.Click(label);
        Run(0.1f);
        Assert.Contains(printed, Log.Substring(n));
    }

    [Fact]
    public void AndroidDemoButtonsReachSdk()
    {
        Load("AndroidDemo");
        // The 1.1 s run lets the SDK's Init finish and put its icon on the panel before any button
        // is pressed.
        Run(1.1f);
        Assert.True(PushIconPanel.Instance.icon_image.enabled); // Init's icon shows on the scene's own panel
        Assert.DoesNotContain("[Exception]", Log);
        Click("展示Banner", "横幅已展示");
        Click("关闭Banner", "Main closeBanner");
        Click("展示插屏", "插屏已展示");
        Click("检测插屏状态", "插屏状态:True");
        Click("展示激励广告", "激励广告已展示");
        Click("支付", "支付失败");
        Click("分享", "[分享] share -1 分享标题");
        Click("分享(微信)", "[分享] share 0 分享标题");
        Click("事件1", "onEvent 自定义事件1");
        Click("事件2 (含字典参数)", "onEvent 自定义事件2 {\"addCoin\":\"500\",\"addDiamond\":\"20\"}");
        Assert.False(EngineLoop.Quit);
        Click("退出游戏", "exitGame");
        Assert.True(EngineLoop.Quit);
    }

    [Fact]
    public void TjapDemoButtonsReachManager()
    {
        Load("TJAPDemo");
        Click("启动", "初始化成功");
        // TJAP.log puts its newest entry first: the later check lists the video close, then its
        // completion, then the earlier interstitial close.
        Assert.StartsWith("initSuccess", TJAP.log);
        Click("展示开屏", "开屏关闭");
        Click("展示Banner", "Banner曝光");
        Click("关闭Banner", "com.tjap.Manager closeBanner");
        Click("展示插屏", "插屏关闭");
        Click("检测插屏状态", "插屏状态:True");
        Click("展示激励视频", "激励视频完成");
        Click("检测激励视频状态", "激励视频状态:True");
        Assert.StartsWith("关闭激励视频\n完成激励视频\n关闭插屏广告", TJAP.log);
        // The demo draws the whole of TJAP.log as a GUI label.
        Assert.Contains(TJAP.log, EngineLoop.GuiLabels);
        Click("清空日志");
        Assert.Empty(TJAP.log);
        Click("返回主场景");
        Assert.NotNull(Object.FindObjectOfType<Demo>());
    }

    [Fact]
    public void MiniAdDemoShowsImagesAndOpensLinks()
    {
        Load("TJMiniAdDemo");
        var d = Object.FindObjectOfType<TJMiniAdDemo>();
        var m = TJMain.Instance;
        Click("显示 Icon", "展示互推Icon");
        var icon = m.GetIconData();
        Assert.True(d.icon_image.enabled);
        Assert.Equal(icon.iconSprite, d.icon_image.sprite);
        // The link was captured before switching, so clicking must open the entry that is
        // currently shown.
        Click("点击 Icon", "[OpenURL] " + icon.link);
        Click("切换 Icon 数据");
        Assert.NotEqual(icon.name, m.GetIconData().name);
        Click("显示 插屏", "展示互推插屏");
        var insert = m.GetInsertData();
        Assert.Equal(insert.insertSprite_portrait, d.insert_image.sprite);
        Click("点击 插屏", "[OpenURL] " + insert.link);
        Click("切换 插屏 数据");
        Assert.NotEqual(insert.name, m.GetInsertData().name);
        Click("显示固定广告位 promo1");
        Assert.Equal("promo1_image", d.promo1_image.sprite.name);
        // Reloading the icon data is logged under the BANNER type.
        Click("重新请求图标数据", "重新请求互推数据: BANNER");
        Click("重新请求插屏数据", "重新请求互推数据: INSERT");
        Click("返回主场景");
        Assert.NotNull(Object.FindObjectOfType<Demo>());
    }

    [Theory]
    [InlineData("AndroidDemo", "exitGame")]
    [InlineData("TJAPDemo", "com.tjap.Manager quitGame")]
    [InlineData("TJMiniAdDemo", "")]
    public void EscapeQuits(string scene, string printed)
    {
        Load(scene);
        EngineLoop.PressKey(KeyCode.Escape);
        EngineLoop.Frame();
        // Every scene must quit on Escape. The TJMiniAdDemo row expects an empty string, which
        // matches any log, so only the quit itself is checked.
        Assert.True(EngineLoop.Quit);
        Assert.Contains(printed, Log);
    }
}

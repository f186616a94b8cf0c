/*
 * Drives the TJSDK facade through its ads, payment, analytics, sharing, authorisation,
 * notification, Game Center, rating, toast and quit calls. Results are judged from the shared Log
 * and from the bools that callbacks add to got. Native answers come either on the next
 * EngineLoop.Frame or through Send, which posts a message to the TJSDK object the way the platform
 * side would. Ad lines name the Java class of the network that handled them, and Net pulls out
 * that class to tell the networks apart. The ad region reads Close until one frame has passed and
 * Open after it, which the reward-ad and lock-ad tests depend on.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BelviNia.EvviTec.Ads;
using BelviNia.EvviTec.Data;
using BelviNia.Rate;
using BelviNia.TJIOS;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

public class SdkTests : EngineTest
{
    /// <summary>
    /// Callbacks add their results here in order, and tests compare the whole sequence, so a
    /// missing or extra answer fails.
    /// </summary>
    readonly List<bool> got = new List<bool>();

    // TJSDK's Init ends on the Main scene's icon panel, so one is there first
    static TJSDK Sdk()
    {
        new GameObject("PushIconPanel").AddComponent<PushIconPanel>();
        return TJSDK.Instance;
    }

    /// <summary>
    /// SendMessage finds the object by the name "TJSDK", so Sdk() must have created the instance
    /// before this is called.
    /// </summary>
    static void Send(string method, string text) => GameObject.Find("TJSDK").SendMessage(method, text);

    string[] Ads => Log.Split('\n').Where(l => l.StartsWith("[广告] ")).ToArray();

    // the Java class of the last ad line ending in `what`
    string Net(string what) => Ads.Last(l => l.EndsWith(" " + what)).Split(' ')[1];

    // seeds Random so ShowRewardAd's roll falls within InsertRate (low) or above it
    static void Roll(bool low)
    {
        // Seeds 0, 1, 2 and so on are tried until Range(1, 11), which gives 1 to 10, lands at 5 or
        // below exactly when low is wanted. Five is the cut-off this test treats as InsertRate.
        for (int s = 0; ; s++)
        {
            UnityEngine.Random.InitState(s);
            // The probe used up the roll, so the same seed is set again to make ShowRewardAd draw
            // that same value.
            if (UnityEngine.Random.Range(1, 11) <= 5 == low) { UnityEngine.Random.InitState(s); return; }
        }
    }

    [Fact]
    public void BannerAlternatesNetworksAndClosesTheOneShown()
    {
        var sdk = Sdk();
        sdk.ShowBanner(got.Add);
        string a = Net("showBanner");
        // Only the first ShowBanner passed a callback, so this frame's answer is the single true
        // that got holds at the end.
        EngineLoop.Frame();
        sdk.ShowBanner();
        string b = Net("showBanner");
        Assert.NotEqual(a, b);
        Assert.Equal($"[广告] {a} closeBanner", Ads[^2]); // the previous one closes on the move
        sdk.CloseBanner();
        Assert.Equal($"[广告] {b} closeBanner", Ads.Last());
        sdk.ShowBanner();
        // The third show goes back to the first network, so banners alternate between two
        // networks.
        Assert.Equal(a, Net("showBanner"));
        sdk.CloseBanner();
        Assert.Equal($"[广告] {a} closeBanner", Ads.Last());
        Assert.Equal(new[] { true }, got);
    }

    [Fact]
    public void InterstitialIsReadyAndShowsInTurnAndByType()
    {
        var sdk = Sdk();
        Assert.True(sdk.IsInsertReady());
        // Readiness by type tells networks apart: XiaomiAds has an interstitial and BaiduAds does
        // not.
        Assert.True(sdk.IsInsertReady(typeof(XiaomiAds)));
        Assert.False(sdk.IsInsertReady(typeof(BaiduAds)));
        sdk.ShowInsert(got.Add);
        string a = Net("showInsert");
        EngineLoop.Frame();
        sdk.ShowInsert(got.Add);
        // An untyped show moves on to another network each time.
        Assert.NotEqual(a, Net("showInsert"));
        EngineLoop.Frame();
        sdk.ShowInsert(typeof(GdtAds), got.Add);
        // Passing a type selects GdtAds whatever network is next in turn.
        Assert.Equal("com.gdt.ads.Main", Net("showInsert"));
        EngineLoop.Frame();
        Assert.Equal(new[] { true, true, true }, got);
    }

    [Fact]
    public void RewardedVideoPaysOnceAfterItCloses()
    {
        var sdk = Sdk();
        Assert.True(sdk.IsIncentReady());
        sdk.ShowIncent(got.Add);
        Assert.Equal("com.xiaomi.ads.Main", Net("showIncent"));
        EngineLoop.Frame();
        Send("OnADCallBack", "Incent|onADClosed");
        // got is only checked after the closed message, because the reward is paid on that message
        // rather than on the frame.
        Assert.Equal(new[] { true }, got);
    }

    [Theory]
    [InlineData(false, false, false)] // region not answered yet
    [InlineData(true, true, false)]   // open, roll within InsertRate
    [InlineData(true, false, true)]   // open, no rewarded video ready
    public void RewardAdFallsBackToAnInterstitial(bool open, bool low, bool noVideo)
    {
        var sdk = Sdk();
        // Without this frame the region is still Close, which is the first data row.
        if (open) EngineLoop.Frame();
        if (noVideo)
        {
            var mi = new XiaomiAds();
            mi.Init("app", "banner", "insert");
            ((List<AdsBase>)typeof(TJSDK).GetField("adsList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sdk))[1] = mi;
        }
        Roll(low);
        sdk.ShowRewardAd(got.Add);
        // In every row no rewarded video is shown, an interstitial takes its place, and its
        // callback answers true once.
        Assert.DoesNotContain(Ads, l => l.Contains("showIncent"));
        Assert.Contains(Ads, l => l.EndsWith("showInsert"));
        EngineLoop.Frame();
        Assert.Equal(new[] { true }, got);
    }

    [Fact]
    public void RewardAdAboveTheRateShowsTheReadyVideo()
    {
        var sdk = Sdk();
        EngineLoop.Frame();
        // With the region open and a roll above 5, the ready video is shown instead of an
        // interstitial.
        Roll(false);
        sdk.ShowRewardAd(got.Add);
        Assert.Equal("com.xiaomi.ads.Main", Net("showIncent"));
        EngineLoop.Frame();
        Assert.Equal(new[] { true }, got);
    }

    [Fact]
    public void CallbacksGoToTheNetworkLastShownForTheirKind()
    {
        var sdk = Sdk();
        var gdt = new List<bool>();
        Send("OnADCallBack", "Incent|onADClosed"); // nothing shown yet: every network hears it
        Assert.Contains("GdtAds: 广告回调: Incent|onADClosed", Log);
        Assert.Contains("XiaomiAds: 广告回调: Incent|onADClosed", Log);
        sdk.ShowInsert(typeof(GdtAds), gdt.Add);
        // Both inserts are shown before the frame, yet only the one passed got.Add is answered;
        // gdt must stay empty.
        sdk.ShowInsert(typeof(XiaomiAds), got.Add);
        EngineLoop.Frame();
        Assert.Empty(gdt);
        Assert.Equal(new[] { true }, got);
    }

    [Fact]
    public void NativeAwakeAndRemoveReachTheGdtNetwork()
    {
        var sdk = Sdk();
        sdk.ShowNative(got.Add);
        EngineLoop.Frame();
        Assert.Contains("[广告] com.gdt.ads.Main showNative", Ads);
        sdk.CloseNative();
        Assert.Equal("[广告] com.gdt.ads.Main closeNative", Ads.Last());
        sdk.ShowAwake(got.Add); // answered by the network it showed on
        EngineLoop.Frame();
        Assert.Equal(new[] { true, true }, got);
        sdk.RemoveAd();
        // After RemoveAd, GdtAds reports no interstitial while XiaomiAds still does, and two
        // banner shows in a row never land on GdtAds.
        Assert.False(sdk.IsInsertReady(typeof(GdtAds)));
        Assert.True(sdk.IsInsertReady(typeof(XiaomiAds)));
        sdk.ShowBanner();
        sdk.ShowBanner();
        Assert.DoesNotContain("[广告] com.gdt.ads.Main showBanner", Ads);
    }

    [Fact]
    public void PayAnswersUnpaidAndOnlyTheTestsOwnResultPays()
    {
        var sdk = Sdk();
        // With no result message, the first Pay is answered false on the next frame.
        sdk.Pay("6", "coins", "100 coins", got.Add);
        EngineLoop.Frame();
        Send("OnPayResult", "success"); // nothing waiting
        sdk.Pay("6", "coins", "100 coins", got.Add);
        // This message answers the Pay that is waiting with true, and the later frame adds nothing
        // more.
        Send("OnPayResult", "success");
        EngineLoop.Frame();
        Assert.Equal(new[] { false, true }, got);
    }

    [Fact]
    public void LoginAndSwitchAccountReachBilling()
    {
        var sdk = Sdk();
        sdk.LoginPayAccount();
        sdk.SwitchPayAccount();
        Assert.Contains("[支付] login", Log);
        Assert.Contains("[支付] switchAccount", Log);
    }

    [Fact]
    public void AnalyticsRecordsEventsWithAndWithoutParameters()
    {
        var sdk = Sdk();
        sdk.AnalyzeEvent("start");
        sdk.AnalyzeEvent("level", new Dictionary<string, string> { { "id", "3" } });
        sdk.AnalyzeEventBegin("run");
        sdk.AnalyzeEventEnd("run");
        // Parameters follow the event name as a JSON object.
        Assert.Equal(new[] { "onEvent start", "onEvent level {\"id\":\"3\"}", "onEventBegin run", "onEventEnd run" }, Native.AnalyzeMain.Events);
    }

    [Fact]
    public void ShareInThreeFormsAnswersEachCallbackOnce()
    {
        var sdk = Sdk();
        sdk.Share("t", "c", "img", "u", got.Add);
        EngineLoop.Frame();
        sdk.Share("t", "c", "img", "u", true, got.Add);
        EngineLoop.Frame();
        sdk.Share(Platform.QQ, "t", "c", "img", "u", got.Add);
        EngineLoop.Frame();
        // The three shares are each answered true on their own frame. This success message finds
        // nothing waiting, and the fourth share is answered false by the "fail|..." message.
        Send("OnShareResult", "success|1");
        sdk.Share("t", "c", "img", "u", got.Add);
        Send("OnShareResult", "fail|取消");
        Assert.Equal(new[] { true, true, true, false }, got);
        // At least one share is logged with platform code 1, followed by the title and url.
        Assert.Contains("[分享] share 1 t u", Log);
    }

    [Fact]
    public void AuthoriseThenDeleteTracksThePlatform()
    {
        var sdk = Sdk();
        var said = new List<string>();
        // The callback flattens its data into key=value text, so "SINA200uid=2" reads as platform
        // SINA, code 200 and uid=2; deletion gives code 200 and an empty dictionary.
        sdk.AuthorizePlatform(Platform.SINA, (p, code, data) => said.Add(p + code + string.Concat(data.Select(kv => kv.Key + "=" + kv.Value))));
        EngineLoop.Frame();
        Assert.True(sdk.IsAuthorized(Platform.SINA));
        sdk.DeleteAuthorizePlatform(Platform.SINA, (p, code, data) => said.Add(p + code + data.Count));
        EngineLoop.Frame();
        Assert.False(sdk.IsAuthorized(Platform.SINA));
        Assert.Equal(new[] { "SINA200uid=2", "SINA2000" }, said);
    }

    [Fact]
    public void LocalNotificationPrintsWhenDueAndNeverOnceCancelled()
    {
        var sdk = Sdk();
        sdk.AddLocalNotification(1, "早");
        // 1.1 s is just past the 1-second delay given to the first notification.
        Run(1.1f);
        Assert.Contains("[推送] 通知: 早", Log);
        sdk.AddLocalNotification(1, "晚");
        // Removing clears the pending notification, so even 2 s later it never prints.
        sdk.RemoveLocalNotification();
        Run(2);
        Assert.DoesNotContain("通知: 晚", Log);
    }

    [Fact]
    public void GameCenterAuthenticatesAndKeepsProgressAndScores()
    {
        var sdk = Sdk();
        var res = ConnectResult.FAIL;
        IAchievement[] list = null;
        // Every Game Center call here is checked without Frame or Run, so each must answer at
        // once.
        sdk.AuthenticateGameCenter(new CallBackInfo(r => res = r));
        sdk.ReportProgress("jump100", 100, got.Add);
        sdk.LoadAchievements(a => list = a);
        sdk.ReportScore("best", 42);
        sdk.ShowLeaderboard();
        Assert.Equal(ConnectResult.SUCCESS, res);
        Assert.Equal(new[] { true }, got);
        // The one achievement reported at 100 comes back marked completed.
        Assert.True(Assert.Single(list).completed);
        Assert.Contains("[Leaderboard] best 42", Log);
    }

    [Theory]
    [InlineData(RateApp.Channel.appstore, "https://itunes.apple.com/app/id" + SDKData.AppleId)]
    [InlineData(RateApp.Channel.xiaomi, SDKData.SharePath)]
    public void RateGameOpensTheChannelsPage(RateApp.Channel channel, string url)
    {
        Sdk().RateGame(channel);
        // The trailing newline makes sure the logged URL ends exactly at the expected text.
        Assert.Contains("[OpenURL] " + url + "\n", Log);
    }

    [Fact]
    public void ToastShowsTheText()
    {
        Sdk().toastText("你好");
        Assert.Contains("[Toast] 你好\n", Log);
    }

    [Fact]
    public void QuitGoesThroughTheExitDialog()
    {
        Sdk().QuitGame();
        Assert.Contains("[支付] exitGame", Log);
        // QuitGame logs the exit dialog and then sets EngineLoop.Quit.
        Assert.True(EngineLoop.Quit);
    }

    [Theory]
    [InlineData("Open", true)]
    [InlineData("Close", false)]
    public void RegionIsClosedUntilAnsweredAndTheLockAdNeedsOpen(string answer, bool lockAd)
    {
        var sdk = Sdk();
        Assert.Equal(AdLocation.AdLocState.Close, sdk.GetAdLocState());
        EngineLoop.Frame();
        Assert.Equal(AdLocation.AdLocState.Open, sdk.GetAdLocState());
        // Once the region is open, the OnADLocCallBack answer decides things: after 3.1 s the lock
        // ad has been initialised only for "Open".
        Send("OnADLocCallBack", answer);
        Run(3.1f);
        Assert.Equal(lockAd, Ads.Contains("[广告] com.dtsea.Main init YOUR_LOCK_AD_KEY"));
    }
}

/*
 * Tests each ad adapter by calling Init and a Show method, then feeding it the strings the native
 * side sends to OnADCallBack, checking which message settles the callback, with what result, and
 * that repeats settle nothing. The TJAP test routes such strings through SendMessage on the object
 * named TJAP, and the last test checks how ADCallBackManager keeps callbacks under a key.
 */
using System;
using System.Collections.Generic;
using BelviNia.EvviTec.Ads;
using UnityEngine;
using Xunit;

public class AdapterTests : EngineTest
{
    /// <summary>
    /// Every show in a test adds to this one list, so asserting the whole list proves each callback
    /// fired once and in order.
    /// </summary>
    readonly List<bool> got = new List<bool>();

    [Fact]
    public void ApplovinLoadsOnInitAndPaysOnceWhenItsVideoIsHidden()
    {
        var ad = new ApplovinAds();
        ad.Init("sdk", "Lovin");
        Assert.True(ad.IsIncentReady());
        Assert.True(ad.IsInsertReady());
        ad.ShowIncent(got.Add);
        Assert.Contains("[广告] AppLovin ShowRewardedInterstitial\n", Log);
        Assert.False(ad.IsIncentReady()); // a miss loads again
        Assert.True(ad.IsIncentReady());
        ad.OnADCallBack("REWARDAPPROVEDINFO|1.5|HIDDENREWARDED"); // reward info is matched first
        Assert.Empty(got);
        ad.OnADCallBack("HIDDENREWARDED");
        ad.OnADCallBack("HIDDENREWARDED");
        // Approval followed by two closes adds a single true.
        Assert.Equal(new[] { true }, got);
        ad.ShowIncent(got.Add);
        ad.OnADCallBack("HIDDENREWARDED"); // closed before the reward was approved
        ad.ShowIncent(got.Add);
        ad.ShowInsertVideo(got.Add);
        ad.OnADCallBack("HIDDENINTER"); // answers the interstitial, not the waiting video
        ad.OnADCallBack("HIDDENINTER");
        // Entries: the paid video, the video closed early, then one result for both HIDDENINTER
        // messages.
        Assert.Equal(new[] { true, false, true }, got);
        Assert.EndsWith("[广告] AppLovin PreloadInterstitial\n", Log);
    }

    [Fact]
    public void BaiduWithoutAppIdStopsBeforeItsSlots()
    {
        var ad = new BaiduAds();
        // A null app id leaves both slots unready even though their ids are given.
        ad.Init(null, "banner", "insert");
        Assert.False(ad.IsBannerReady());
        Assert.False(ad.IsInsertReady());
    }

    [Fact]
    public void BaiduBannerPaysOnExposureOnceAndInsertFailsOnNoAd()
    {
        var ad = new BaiduAds();
        ad.Init("app", "banner", "insert");
        Assert.True(ad.IsBannerReady());
        ad.ShowBanner(got.Add);
        Assert.Contains("[广告] com.baidu.ads.Main showBanner\n", Log);
        // Receiving the banner settles nothing; the first exposure pays true and the second adds
        // nothing.
        ad.OnADCallBack("Banner|onADReceive");
        Assert.Empty(got);
        ad.OnADCallBack("Banner|onADExposure");
        ad.OnADCallBack("Banner|onADExposure");
        ad.ShowInsert(got.Add);
        // A no-fill message for the insert settles it with false, the second entry.
        ad.OnADCallBack("Insert|onNoAD|无填充");
        Assert.Equal(new[] { true, false }, got);
    }

    /// <summary>
    /// Both adapters follow one rule: a rewarded show settles on complete (true) or incomplete
    /// (false), repeats add nothing, a close before either settles nothing, and no-fill or error
    /// give false, so four shows yield true, false, false, false.
    /// </summary>
    [Theory]
    [InlineData(typeof(JinshanAds))]
    [InlineData(typeof(LanmeiAds))]
    public void RewardedSettlesOnCompleteOrIncompleteNotOnClose(Type type)
    {
        var ad = (AdsBase)Activator.CreateInstance(type);
        ad.Init("app", null);
        Assert.False(ad.IsIncentReady());
        ad.Init("app", "video");
        Assert.True(ad.IsIncentReady());
        ad.ShowIncent(got.Add);
        ad.OnADCallBack("Incent|onADClosed");
        Assert.Empty(got);
        ad.OnADCallBack("Incent|onADComplete");
        ad.OnADCallBack("Incent|onADComplete");
        ad.ShowIncent(got.Add);
        ad.OnADCallBack("Incent|onADIncomplete");
        ad.OnADCallBack("Incent|onADIncomplete");
        ad.ShowIncent(got.Add);
        ad.OnADCallBack("Incent|onNoAD|无填充");
        ad.ShowIncent(got.Add);
        ad.OnADCallBack("Incent|onADError|超时");
        Assert.Equal(new[] { true, false, false, false }, got);
    }

    [Fact]
    public void LenovoDecidesTheRewardOnClose()
    {
        var ad = new LenovoAds();
        ad.Init();
        Assert.False(ad.IsBannerReady());
        ad.Init("banner", "insert", "video");
        Assert.True(ad.IsBannerReady());
        ad.ShowIncent(got.Add);
        // Unlike the two adapters above, completion alone settles nothing: the close decides,
        // paying true only after completion, as the second show's bare close giving false proves.
        ad.OnADCallBack("Incent|onADComplete");
        Assert.Empty(got);
        ad.OnADCallBack("Incent|onADClosed");
        ad.ShowIncent(got.Add);
        ad.OnADCallBack("Incent|onADClosed");
        Assert.Equal(new[] { true, false }, got);
    }

    [Fact]
    public void LockAdStartsItsNativeClass()
    {
        new LockAds().Init("lock");
        Assert.Contains("[广告] com.dtsea.Main init lock\n", Log);
    }

    [Fact]
    public void TjapRunsInitAndShowCallbacksOncePerState()
    {
        int init = 0, closed = 0;
        var cb = new ADCallBack();
        cb.Add(TJAP.INITSTATE.InitSuccess, () => init++);
        TJAP.Instance.Init("key", cb);
        Assert.False(TJAP.Instance.GetInitState());
        EngineLoop.Frame();
        var tjap = GameObject.Find("TJAP");
        tjap.SendMessage("OnRecieveLog", "initSuccess");
        Assert.Equal(1, init);
        Assert.True(TJAP.Instance.GetInitState());
        var show = new ADCallBack();
        show.Add(TJAP.ADSTATE.onADClosed, () => closed++);
        TJAP.Instance.ShowInsert(show);
        EngineLoop.Frame();
        tjap.SendMessage("OnADCallBack", "Insert|onADClosed");
        // A message without a separator and an unknown event must neither throw, seen as no
        // [Exception] in the log, nor run onADClosed again.
        tjap.SendMessage("OnADCallBack", "garbage");
        tjap.SendMessage("OnADCallBack", "Insert|onWhatever");
        Assert.Equal(1, closed);
        Assert.DoesNotContain("[Exception]", Log);
    }

    [Fact]
    public void CallbacksCombineRunOnceAndAMissingKeyIsEmpty()
    {
        int n = 0;
        var cb = new ADCallBack();
        cb.Add("k", () => n += 1);
        // Both actions under one key run on the first Run: 1 + 10 = 11.
        cb.Add("k", () => n += 10);
        string key = ADCallBackManager.Set(cb);
        ADCallBackManager.Get(key).Run("k");
        // The second Run, through another Get, adds nothing, so n stays 11, not 22.
        ADCallBackManager.Get(key).Run("k");
        Assert.Equal(11, n);
        Assert.Empty(ADCallBackManager.Get("missing").callbacks);
        // Passing true returns the very object stored by Set; the plain Get returns a different
        // object.
        Assert.Same(cb, ADCallBackManager.Get(key, true));
        Assert.NotSame(cb, ADCallBackManager.Get(key));
    }
}

/*
 * Adapts the AppLovin SDK to AdsBase for rewarded and interstitial video. Init configures the SDK
 * and preloads both kinds, and each Show call stores the caller's callback before starting
 * playback. OnADCallBack receives event strings. On a hidden event it calls and clears the stored
 * callback, then loads the next ad. Failed loads are retried at once, and banners are never ready.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
namespace BelviNia.EvviTec.Ads{
	public class ApplovinAds:AdsBase{
		/// <summary>
		/// Set by REWARDAPPROVEDINFO and read when the rewarded video is hidden.
		/// </summary>
		bool rewardApproved=false;
		
		/// <summary>
		/// Needs at least two keys: key[0] is the SDK key and key[1] goes to SetUnityAdListener;
		/// with fewer, indexing throws IndexOutOfRangeException.
		/// </summary>
		public override void Init (params string[] key)
		{
			TJLog ("Applovin Init key"+key[0]);
			AppLovin.SetSdkKey( key[0] );
			AppLovin.InitializeSdk();
			AppLovin.SetUnityAdListener(key[1]);
			LoadIncent ();
			LoadInsert ();
		}
		public override void ShowIncent (Action<bool> ac)
		{
			// Only one pending callback is held, so showing again before the hidden event replaces
			// the earlier one.
			incentCallBack=ac;
			TJLog("展示激励视频");
			AppLovin.ShowRewardedInterstitial();
		}
		public override void ShowInsertVideo (Action<bool> ac)
		{
			insertCallBack=ac;
			TJLog("展示插屏视频");
			AppLovin.ShowInterstitial();
		}
		public override void OnADCallBack (string ev)
		{
			TJLog("回调信息: "+ev);
			if( ev.Contains( "REWARDAPPROVEDINFO" ) )
			{
				// Expects the form marker|amount|name; double.Parse throws if the second field is
				// missing or not numeric.
				string[] data = ev.Split(new char[]{'|'});
				double amount = double.Parse( data[1] );
				string name = data[2];
				rewardApproved=true;
				TJLog("视频开始播放  ");
			}
			else if(ev.Contains("LOADEDREWARDED")){
				TJLog("load reward video success");
			}
			else if(ev.Contains("LOADEDINTER")){
				TJLog("load inter video success");
			}
			else if(ev.Contains("LOADREWARDEDFAILED")){
				TJLog("load reward video fail go to load again");
				LoadIncent();
			}
			else if(ev.Contains("LOADINTERFAILED")){
				TJLog("load inter video fail go to load again");
				LoadInsert();
			}
			else if(ev.Contains("HIDDENREWARDED")){
				TJLog("视频播放完成，现在取下次视频");
				// Reports whether approval arrived during this showing, then resets the flag so
				// the next ad starts unapproved.
				if(incentCallBack!=null){
					incentCallBack(rewardApproved);
					incentCallBack=null;
				}
				rewardApproved=false;
				LoadIncent();
			}
			else if(ev.Contains("HIDDENINTER")){
				TJLog("插屏视频播放完成，现在取下次插屏");
				if(insertCallBack!=null){
					insertCallBack(true);
					insertCallBack=null;
				}
				LoadInsert();
			}
		}
		public override void LoadIncent ()
		{
			TJLog("获取视频");
			AppLovin.LoadRewardedInterstitial();
		}
		public override void LoadInsert ()
		{
			TJLog("获取插频");
			AppLovin.PreloadInterstitial();
		}
		public override bool IsBannerReady ()
		{
			return false;
		}
		public override bool IsIncentReady ()
		{
			if (AppLovin.IsIncentInterstitialReady())
			{
				TJLog("视频加载好啦");
				return true;
			}
			else{
				TJLog("视频没加载好");
				// A not-ready check also starts a load, so polling this issues repeated load
				// requests.
				LoadIncent();
				return false;
			}
		}
		public override bool IsInsertReady ()
		{
			if (AppLovin.HasPreloadedInterstitial()) {
				TJLog("插频加载好啦");
				return true;
			} else {
				TJLog("插频没加载好");
				LoadInsert();
				return false;
			}
		}
	}
}

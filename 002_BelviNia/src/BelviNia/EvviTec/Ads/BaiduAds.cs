/*
 * Drives banner and interstitial ads through a Java object reached with AndroidJavaObject. Init
 * creates that object and sets up the SDK. It then sets up the banner, using the base class's
 * position and width, and the interstitial, each only when its key is given. Show methods store a
 * callback and call into Java. OnADCallBack splits Kind|Event strings and resolves banner
 * callbacks on exposure or no ad, and interstitial callbacks on close or no ad.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
namespace BelviNia.EvviTec.Ads{
	public class BaiduAds:AdsBase{

		public override void Init (params string[] key)
		{
			jo = new AndroidJavaObject ("com.baidu.ads.Main");
			// Without a first key the method returns before any banner or interstitial setup,
			// though jo has already been created.
			if(key.Length>0&&key[0]!=null)jo.Call ("init",key[0]);
			else{
				TJLogError("初始化错误");
				return;
			}
			// Later keys are optional; for example, Init("a") sets up only the SDK and skips both
			// ad kinds.
			if(key.Length>1 && key[1]!=null)jo.Call ("initBanner",key[1],(int)bannerPos,(int)bannerWidth);
			if(key.Length>2&&key[2]!=null)jo.Call ("initInsert",key[2]);
        }

		public override void ShowBanner (Action<bool> ac)
		{
			TJLog("展示Banner广告");
			bannerCallBack=ac;
			jo.Call("showBanner");
		}
		public override void CloseBanner(){
			TJLog("关闭Banner广告");
			jo.Call("closeBanner");
		}
		public override void ShowInsert (Action<bool> ac)
		{
			TJLog("展示插屏广告");
			insertCallBack=ac;
			jo.Call ("showInsert");
		}
		public override bool IsBannerReady ()
		{
			TJLog("检测Banner状态");
			if ( jo.Call<bool>("isBannerReady") )
			{
				TJLog("Banner加载好啦");
				return true;
			} else {
				TJLog("Banner没加载好");
				return false;
			}
		}
		public override bool IsInsertReady ()
		{
			TJLog("检测插频状态");
			if ( jo.Call<bool>("isInsertReady") )
			{
				TJLog("插屏加载好啦");
				return true;
			} else {
				TJLog("插屏没加载好");
				return false;
			}
		}
		public override void OnADCallBack (string str)
		{
			TJLog ("广告回调: "+str);
			// Both known kinds read data[1], so such a message without a second field throws;
			// unknown kinds fall to default and are ignored.
			string[] data = str.Split (new char[] {'|'});
			switch (data [0]) {
			case "Banner":
				switch (data [1]) {
				case "onADReceive":
					TJLog ("接收到Banner广告");
					break;
				case "onNoAD":
					TJLog ("无Banner广告");
					if(bannerCallBack!=null){
						bannerCallBack(false);
						bannerCallBack=null;
					}
					break;
				case "onADExposure":
					TJLog ("曝光Banner广告");
					if(bannerCallBack!=null){
						bannerCallBack(true);
						bannerCallBack=null;
					}
					break;
				default:
					break;
				}
				break;
			case "Insert":
				switch (data [1]) {
				case "onADReceive":
					TJLog ("已收到插屏广告");
					break;
				case "onNoAD":
					// This branch reads a third field, so a no-ad interstitial message needs
					// Insert|onNoAD|reason.
					TJLog ("无插屏广告:"+data[2]);
					if(insertCallBack!=null){
						insertCallBack(false);
						insertCallBack=null;
					}
					break;
				// Exposure leaves the interstitial callback pending; success is reported only when
				// the ad is closed.
				case "onADExposure":
					TJLog ("曝光插屏广告");
					break;
				case "onADClosed":
					TJLog ("关闭插屏广告");
					if(insertCallBack!=null){
						insertCallBack(true);
						insertCallBack=null;
					}
					break;
				default:
					break;
				}
				break;
			default:
				break;
			}
		}
	}
}

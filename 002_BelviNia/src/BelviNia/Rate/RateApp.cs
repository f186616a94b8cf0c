/*
 * Opens a rating page: the App Store page built from SDKData.AppleId, or for xiaomi the address in
 * SDKData.SharePath.
 */
using UnityEngine;
using BelviNia.EvviTec.Data;

namespace BelviNia.Rate
{
    /// <summary>
    /// 评价游戏: opens the channel's store page.
    /// </summary>
    public static class RateApp
    {
        public enum Channel { appstore, xiaomi }

        public static void RateGame(Channel channel)
        {
            string url = channel == Channel.appstore ? "https://itunes.apple.com/app/id" + SDKData.AppleId : SDKData.SharePath;
            Debug.Log("评价游戏: " + url);
            Application.OpenURL(url);
        }
    }
}

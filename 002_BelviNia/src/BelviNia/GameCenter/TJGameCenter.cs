/*
 * Static wrappers over Unity's Social API for sign-in, achievements and leaderboards. Sign-in
 * turns the success flag into a ConnectResult for the caller's CallBackInfo, skipped when that
 * object or its onResult is null. The other calls forward directly; a null completion delegate is
 * replaced by an empty one, and score reports only log whether they succeeded.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using BelviNia.TJIOS;

namespace BelviNia.GameCenter
{
    /// <summary>
    /// Game Center over Unity's Social API: achievements and leaderboards.
    /// </summary>
    public static class TJGameCenter
    {
        public static void AuthenticateGameCenter(CallBackInfo cb)
        {
            Social.localUser.Authenticate(ok =>
            {
                Debug.Log("GameCenter 登录" + (ok ? "成功" : "失败"));
                if (cb != null && cb.onResult != null) cb.onResult(ok ? ConnectResult.SUCCESS : ConnectResult.FAIL);
            });
        }
        public static void LoadAchievements(Action<IAchievement[]> onDone)
        {
            Social.LoadAchievements(onDone ?? (a => { }));
        }
        public static void ReportProgress(string achievementId, double progress, Action<bool> onDone)
        {
            Social.ReportProgress(achievementId, progress, onDone ?? (ok => { }));
        }
        public static void ShowAchievements()
        {
            Social.ShowAchievementsUI();
        }
        public static void ReportScore(string leaderboardId, long score)
        {
            Social.ReportScore(score, leaderboardId, ok => Debug.Log("GameCenter 上传分数" + (ok ? "成功" : "失败")));
        }
        public static void ShowLeaderboard()
        {
            Social.ShowLeaderboardUI();
        }
    }
}

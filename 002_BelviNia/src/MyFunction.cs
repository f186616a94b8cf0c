/*
 * Static helpers: the planar angle and distance of vectors with z ignored, a coroutine that runs
 * an action after a delay, a seconds-since-epoch count, and a stopwatch timing log. None of them
 * keeps state.
 */
using System.Diagnostics;
using UnityEngine;
using System;
using System.Collections;
public class MyFunction
{
    /// <summary>
    /// 取得此方向矩陣-180度到180度
    /// </summary>
    public static float Angle180(Vector3 direction)
    {
        // Vector3.Angle gives 0 to 180 degrees and the sign comes from y; e.g. (0, -1) gives -90.
        direction.z = 0;
        if (direction.y >= 0)
        {
            return Vector3.Angle(direction, Vector3.right);
        }
        else
        {
            return Vector3.Angle(direction, Vector3.right) * -1;
        }
    }
    /// <summary>
    /// 取得此方向矩陣0度到360度
    /// </summary>
    public static float Angle360(Vector3 direction)
    {
        direction.z = 0;

        if (direction.y >= 0)
        {
            return Vector3.Angle(direction, Vector3.right);
        }
        else
        {
            // Angles below the x axis are wrapped upward; e.g. (0, -1) gives 360 - 90 = 270.
            return 360 - Vector3.Angle(direction, Vector3.right);
        }
    }
    /// <summary>
    /// 兩點的平面距離
    /// </summary>
    public static float Distance(Vector3 pos1, Vector3 pos2)
    {
        pos1.z = 0;
        pos2.z = 0;
        return (pos1 - pos2).magnitude;
    }
    /// <summary>
    /// 延遲執行函式
    /// </summary>
    public static IEnumerator DelayDo(Action action, float DelayTime)
    {
        // Has to be started with StartCoroutine; WaitForSeconds counts scaled time.
        yield return new WaitForSeconds(DelayTime);
        action();
    }
    /// <summary>
    /// 取得距離1970/1/1 0:00之秒數
    /// </summary>
    public static int ConvertDateTimeInt(System.DateTime time)
    {
        // ToLocalTime treats the unspecified-kind epoch as UTC and shifts it to local time, so a
        // local time passed in yields a Unix timestamp.
        System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        return (int)(time - startTime).TotalSeconds;
    }

    /// <summary>
    /// 輸出函式執行時間(毫秒)
    /// </summary>
    public static void PrintActionTime(Action action)
    {
        Stopwatch watch = new Stopwatch();
        watch.Start();
        action();
        watch.Stop();
        // The elapsed milliseconds are logged as a double; if the action throws, nothing is
        // logged.
        UnityEngine.Debug.Log(watch.Elapsed.TotalMilliseconds);
    }
}

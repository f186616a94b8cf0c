/*
 * Checks MyFunction's angle, distance, epoch and delay helpers and the extension setters that
 * change one component of a position, angle, scale, velocity or colour alpha, each against
 * hand-worked values.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HelperTests : EngineTest
{
    /// <summary>
    /// Angle180 takes the XY direction's angle in degrees with Z ignored, and Angle360 shifts
    /// negatives up by 360: -45 becomes 315, -90 becomes 270.
    /// </summary>
    [Theory]
    [InlineData(1, 1, 45, 45)]
    [InlineData(1, -1, -45, 315)]
    [InlineData(-1, 0, 180, 180)]
    [InlineData(0, -1, -90, 270)]
    public void AnglesTakeSignFromY(float x, float y, float a180, float a360)
    {
        var d = new Vector3(x, y, 7);
        Assert.Equal(a180, MyFunction.Angle180(d), 3);
        Assert.Equal(a360, MyFunction.Angle360(d), 3);
    }

    [Fact]
    public void DistanceIgnoresZ() => Assert.Equal(5, MyFunction.Distance(new Vector3(1, 1, 9), new Vector3(4, 5, -2)), 5);

    /// <summary>
    /// The local form of that UTC instant plus 0.9 s must give its whole Unix seconds, so the
    /// helper reads local time and drops the fraction.
    /// </summary>
    [Fact]
    public void EpochSecondsOfLocalTime() =>
        Assert.Equal(1577836800, MyFunction.ConvertDateTimeInt(new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc).ToLocalTime().AddSeconds(0.9)));

    [Fact]
    public void DelayDoRunsAfterDelay()
    {
        Load("Main");
        int n = 0;
        SceneManager.instance.StartCoroutine(MyFunction.DelayDo(() => n++, 0.5f));
        Run(0.45f);
        Assert.Equal(0, n);
        // 0.45 s falls short of the 0.5 s delay; 0.55 s in all passes it.
        Run(0.1f);
        Assert.Equal(1, n);
    }

    static void Eq(Vector3 e, Vector3 a) => Assert.True((e - a).magnitude < 1e-3f, e + " != " + a);

    [Fact]
    public void DateSettingSettersChangeOneComponent()
    {
        var parent = new GameObject("p").transform;
        parent.position = new Vector3(10, 0, 0);
        var go = new GameObject("c");
        var t = go.transform;
        t.SetParent(parent);
        t.localPosition = new Vector3(1, 2, 3);
        // From (1, 2, 3): Y gains 0.5, then X and Z are replaced, giving (4, 2.5, 6).
        t.AddLocalPositionY(0.5f);
        t.SetLocalPositionX(4);
        t.SetLocalPositionZ(6);
        Eq(new Vector3(4, 2.5f, 6), t.localPosition);
        t.SetLocalPositionY(1);
        // The parent sits at (10, 0, 0) with no rotation or scale, so world X 11 means local X 1.
        t.SetPositionX(11);
        t.SetPositionY(2);
        t.SetPositionZ(3);
        Eq(new Vector3(1, 2, 3), t.localPosition);
        t.SetLocalEulerAnglesY(30);
        t.SetLocalEulerAnglesX(10);
        t.SetLocalEulerAnglesZ(20);
        Eq(new Vector3(10, 30, 20), t.localEulerAngles);
        t.SetEulerAnglesX(0);
        t.SetEulerAnglesY(90);
        t.SetEulerAnglesZ(0);
        Eq(new Vector3(0, 90, 0), t.eulerAngles);
        t.SetLocalScaleX(2);
        t.SetLocalScaleY(3);
        t.SetLocalScaleZ(4);
        Eq(new Vector3(2, 3, 4), t.localScale);
        var rb = go.AddComponent<Rigidbody>();
        rb.velocity = new Vector3(1, 1, 1);
        // Traced: (1, 1, 1), X to 5, Y to 3, Z to 1, X to 6, Y doubled to 6, Z to 4.
        rb.SetVelocityX(5);
        rb.AddVelocityY(2);
        rb.SetVelocityZ(1);
        rb.AddVelocityX(1);
        rb.SetVelocityY(rb.velocity.y * 2);
        rb.AddVelocityZ(3);
        Eq(new Vector3(6, 6, 4), rb.velocity);
        var text = go.AddComponent<Text>();
        text.color = new Color(0.1f, 0.2f, 0.3f, 1);
        text.SetTextA(0.5f);
        Assert.Equal(new Color(0.1f, 0.2f, 0.3f, 0.5f), text.color);
        var img = new GameObject("i").AddComponent<Image>();
        img.SetImageA(0.25f);
        Assert.Equal(0.25f, img.color.a);
        Assert.Equal(1, img.color.r);
        var m = new Material((Shader)null) { color = Color.red };
        m.SetColorA(0);
        Assert.Equal(new Color(1, 0, 0, 0), m.color);
    }
}

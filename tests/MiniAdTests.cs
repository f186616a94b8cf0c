/*
 * Checks the cross-promotion singleton TJMain against its loaded list of three apps and its named
 * promos. The tests cover the sprites and links on each entry, how FreshIcon and FreshInsert step
 * through the list, what reloading the list does, the OpenURL log lines and the numbered
 * icon-display records. Expected values are worked out from wherever the icon and insert indices
 * stand when a test begins, never from fixed positions.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using BelviNia.EvviTec.TJMiniAd;
using Xunit;

public class MiniAdTests : EngineTest
{
    /// <summary>
    /// The order of these names must match the order TJMain cycles through, since the Fresh test
    /// finds positions with IndexOf and steps them modulo 3.
    /// </summary>
    static readonly string[] Apps = { "JumpTower", "StarBlocks", "BallRun" };
    readonly TJMain main = TJMain.Instance;

    // a process-wide singleton: its entry indices carry over from earlier tests
    public MiniAdTests() => main.Init("test");

    [Fact]
    public void IconInsertAndPromoComeFromTheJson()
    {
        var icon = main.GetIconData();
        var insert = main.GetInsertData();
        var promo = main.GetPromoData("promo1");
        Assert.True(main.isIconReady() && main.isInsertReady() && main.isPromoReady("promo1"));
        // Only promo1 exists in the data, so asking for promo2 must report not ready.
        Assert.False(main.isPromoReady("promo2"));
        Assert.Equal(icon.name + "_icon", icon.iconSprite.name);
        Assert.Equal("https://example.com/apps/" + icon.name.ToLower(), icon.link);
        Assert.Equal(insert.name + "_insert", insert.insertSprite_portrait.name);
        Assert.Equal("promo1_image", promo.sprite.name);
        Assert.Equal("https://example.com/apps/promo1", promo.link);
    }

    [Fact]
    public void FreshMovesEachToItsNextEntryAndWraps()
    {
        // Example: if the icon is at BallRun (i = 2), one FreshIcon gives Apps[0], JumpTower,
        // while the insert index j stays where it was.
        int i = Array.IndexOf(Apps, main.GetIconData().name), j = Array.IndexOf(Apps, main.GetInsertData().name);
        main.FreshIcon();
        Assert.Equal(Apps[(i + 1) % 3], main.GetIconData().name);
        Assert.Equal(Apps[j], main.GetInsertData().name);
        main.FreshInsert();
        Assert.Equal(Apps[(j + 1) % 3], main.GetInsertData().name);
        // Two more steps make three in all, which brings a three-entry list back to where the icon
        // started.
        main.FreshIcon();
        main.FreshIcon();
        Assert.Equal(Apps[i], main.GetIconData().name);
    }

    [Fact]
    public void FreshAdDataReadsTheListAgain()
    {
        var before = main.GetIconData();
        main.FreshAdData(ADTYPE.ADTYPE_ICON);
        // A new object with the same name shows that the entries are rebuilt while the icon's
        // position is kept.
        Assert.NotSame(before, main.GetIconData());
        Assert.Equal(before.name, main.GetIconData().name);
    }

    [Fact]
    public void OpenUrlOpensTheEntrysLink()
    {
        while (main.GetInsertData().name == main.GetIconData().name) main.FreshInsert();
        var promo = main.GetPromoData("promo1");
        main.OpenIconUrl();
        // Passing null opens the current insert entry's link, while a passed item opens that
        // item's own link.
        main.OpenInsertUrl(null);
        main.OpenInsertUrl(new TJDataItem { link = promo.link });
        var urls = Log.Split('\n').Where(l => l.StartsWith("[OpenURL] ")).ToArray();
        Assert.Equal(new[] { main.GetIconData().link, main.GetInsertData().link, promo.link }.Select(u => "[OpenURL] " + u), urls);
    }

    [Fact]
    public void ShowIconEventRecordsEachDisplay()
    {
        main.ShowIconEvent();
        main.ShowIconEvent();
        // The display count is taken from each matching log line. It need not start at 1 because
        // earlier tests may have shown the same icon, but two calls must give consecutive numbers.
        var n = Regex.Matches(Log, "展示互推Icon: " + main.GetIconData().name + ", 第(\\d+)次").Select(m => int.Parse(m.Groups[1].Value)).ToArray();
        Assert.Equal(2, n.Length);
        Assert.Equal(n[0] + 1, n[1]);
    }
}

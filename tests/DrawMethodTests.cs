/*
 * Calls the LBT_2LB_Y_CT_N draw method directly and inspects the stub's in-memory drawing. It
 * expects one object of two 12-point sections, two known corners, each input entry as XData, and
 * the colour red.
 */
using MainFormWithIterface;
using Mrx.Plugin;
using System;
using System.Collections.Generic;
using Xunit;

public class DrawMethodTests
{
    [Fact]
    public void DrawsTurnedMovedSolidWithXDataAndColour()
    {
        IDrawMethod plugin = new DrawMethod_LBT_2LB_Y_CT_N.DrawMethod_LBT_2LB_Y_CT_N();
        var (names, method) = plugin.DrawMethod();
        Assert.Contains("LBT_2LB_Y_CT_N", names);
        var s = new Dictionary<string, string> { ["color"] = "Red", ["name"] = "T1" };
        var d = new Dictionary<string, double>
        {
            ["CTH1"] = 5, ["CTH2"] = 4, ["CTL1"] = 10, ["CTL2"] = 2, ["CTL3"] = 3, ["CTW1"] = 1, ["CTW2"] = 2, ["CTW3"] = 3,
            ["a"] = 90, ["x"] = 100, ["y"] = 200, ["z"] = 10, ["北偏角"] = Math.PI / 2
        };
        // CCreateObject.Drawing is static and never cleared here, so the single-object check below
        // holds only if nothing else in the process has drawn.
        method(s, d, new List<ulong>());

        // Only the solid stays; by hand, a corner of each section is turned 90° about Z, then moved.
        var solid = Assert.Single(CCreateObject.Drawing).Value;
        Assert.Equal(2, solid.Sections.Count);
        Assert.All(solid.Sections, section => Assert.Equal(12, section.Length));
        AssertAt(solid.Sections[0][0], 103, 208, 5);
        AssertAt(solid.Sections[1][6], 110, 201, 1);
        foreach (var item in s)
            Assert.Contains(item, solid.XData);
        foreach (var item in d)
            Assert.Contains(new KeyValuePair<string, string>(item.Key, item.Value.ToString()), solid.XData);
        Assert.Equal(new byte[] { 255, 0, 0 }, new[] { solid.R, solid.G, solid.B });
    }

    static void AssertAt(Point p, double x, double y, double z)
    {
        // Rounding both sides to 9 decimals absorbs floating errors such as Math.Cos(π/2) being
        // about 6e-17 rather than 0.
        Assert.Equal(x, p.x, 9);
        Assert.Equal(y, p.y, 9);
        Assert.Equal(z, p.z, 9);
    }
}

/*
 * Checks the Area range type on its own, with no database. It covers containment, clamping by
 * Intersect, growth by Extend, and emptiness and size. It also covers equality and ordering, where
 * equality compares both bounds and ordering compares Start only.
 */
using System.Collections.Generic;
using IDACSharp;
using Xunit;

public class AreaTests
{
    [Fact]
    public void ContainsIsHalfOpenForAddressesAndInclusiveForAreas()
    {
        Area area = new Area(0x10, 0x20);
        Assert.True(area.Contains(0x10u));
        // End is excluded: 0x20 is the first address past the area.
        Assert.False(area.Contains(0x20u));
        Assert.False(area.Contains(0x0Fu));
        Assert.True(area.Contains(new Area(0x10, 0x20)));
        // Containment of an area is inclusive at End, so an empty area sitting at 0x20 still
        // counts as inside.
        Assert.True(area.Contains(new Area(0x20, 0x20)));
        Assert.False(area.Contains(new Area(0x18, 0x21)));
    }

    [Fact]
    public void IntersectClampsToTheOverlapOrEmpties()
    {
        Area area = new Area(0x10, 0x20);
        area.Intersect(new Area(0x18, 0x30));
        Assert.Equal(new Area(0x18, 0x20), area);

        // With no overlap, Start becomes 0x40 and End is pulled to it. Size is therefore 0, not
        // the wrapped difference seen in EmptySizeAndClear.
        area.Intersect(new Area(0x40, 0x50));
        Assert.Equal(0x40u, area.Start);
        Assert.True(area.Empty);
        Assert.Equal(0u, area.Size);
    }

    [Fact]
    public void ExtendGrowsEitherEndAndLeavesEndOutside()
    {
        Area area = new Area(0x10, 0x20);
        area.Extend(0x08);
        // Extending to 0x28 sets End to 0x28, so the given address itself stays just outside the
        // area.
        area.Extend(0x28);
        Assert.Equal(new Area(0x08, 0x28), area);
        Assert.False(area.Contains(0x28u));
        // An address already inside changes nothing: Size stays 0x28 - 0x08 = 0x20.
        area.Extend(0x18);
        Assert.Equal(0x20u, area.Size);
    }

    [Fact]
    public void EmptySizeAndClear()
    {
        Assert.False(new Area(0x10, 0x20).Empty);
        Assert.True(new Area(0x20, 0x10).Empty);
        // Size is End minus Start in unsigned arithmetic: 4 - 10 wraps to 2^32 - 6 = 4294967290.
        Assert.Equal(4294967290u, new Area(10, 4).Size);
        Area area = new Area(0x10, 0x20);
        area.Clear();
        Assert.True(area == new Area(0, 0));
    }

    [Fact]
    public void EqualityAndOrderingByStart()
    {
        Area a = new Area(0x10, 0x20);
        Area b = new Area(0x10, 0x30);
        Assert.True(a == new Area(0x10, 0x20));
        Assert.True(a != b);
        Assert.False(a == null);
        Assert.True((Area)null == null);
        // Equal areas also hash alike, so the set keeps one.
        Assert.Single(new HashSet<Area> { a, new Area(0x10, 0x20) });
        // Same start and different ends: neither is less, because ordering looks at Start alone.
        Assert.False(a < b || a > b);
        Assert.True(new Area(0x08, 0x40) < a);
        Assert.True(new Area(0x18, 0x19) > a);
    }
}

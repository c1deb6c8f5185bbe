/*
 * Reads the two structures of test.db: 0x100, named point, with two members, and 0x200 with none.
 * It also walks the structure index, where stepping past either end or looking up an unknown ID or
 * name gives BadAddress.
 */
using IDACSharp;
using Xunit;

public class StructTests
{
    public StructTests()
    {
        Kernel.Open();
    }

    [Fact]
    public void FindStructByIDReadsItsPropsAndMembers()
    {
        Struct point = Struct.FindStructByID(0x100);
        Assert.Equal(0x100u, point.ID);
        Assert.Equal(3u, point.Props);
        Assert.Equal(2, point.Members.Count);
        Member y = point.Members[1];
        // Fields in the order ID, Start, End, Flag, Props: the second member y has Start 4 and End
        // 8.
        Assert.Equal(new uint[] { 0x104, 4, 8, 0x20000400, 1 }, new[] { y.ID, y.Start, y.End, y.Flag, y.Props });
        // An unknown ID gives null rather than a Struct.
        Assert.Null(Struct.FindStructByID(0x300));
    }

    [Fact]
    public void StructWithNoMembersHasNullMembers()
    {
        Struct empty = Struct.FindStructByID(0x200);
        Assert.Equal(0u, empty.Props);
        // A structure with no members gives null, not an empty list.
        Assert.Null(empty.Members);
    }

    [Fact]
    public void IndexWalksEndWithBadAddressAtBothEnds()
    {
        Assert.Equal(2u, Struct.TotalCount());
        // With two structures, the first and last indices are neighbours.
        uint first = Struct.GetFirstStructIndex(), last = Struct.GetLastStructIndex();
        Assert.Equal(last, Struct.GetNextStructIndex(first));
        Assert.Equal(first, Struct.GetPrevStructIndex(last));
        Assert.Equal(Bytes.BadAddress, Struct.GetNextStructIndex(last));
        // Stepping back from index 0 gives BadAddress.
        Assert.Equal(Bytes.BadAddress, Struct.GetPrevStructIndex(0));
        Assert.Equal(0x200u, Struct.GetStructByIndex(last));
        // Index 2 names no structure.
        Assert.Equal(Bytes.BadAddress, Struct.GetStructByIndex(2));
        Assert.Equal(last, Struct.GetStructIndex(0x200));
        Assert.Equal(Bytes.BadAddress, Struct.GetStructIndex(0x300));
    }

    [Fact]
    public void GetStructIDFindsANameAndNotAnUnknownOne()
    {
        Assert.Equal(0x100u, Struct.GetStructID("point"));
        // An unknown name gives BadAddress.
        Assert.Equal(Bytes.BadAddress, Struct.GetStructID("line"));
    }
}

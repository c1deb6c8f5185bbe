/*
 * Adds code and data cross-references in test.db and walks them with the First and Next calls. The
 * walks return addresses in ascending order and BadAddress when none remain. Code and data
 * references are kept apart. A target's reference bit stays set while any code reference to it
 * remains.
 */
using IDACSharp;
using Xunit;

public class RefTests
{
    public RefTests()
    {
        Kernel.Open();
    }

    [Fact]
    public void CodeReferencesWalkFromAndToInAddressOrder()
    {
        // The references are added out of address order, yet the walk below yields 0x1010 before
        // 0x1030.
        Assert.True(Ref.AddCode(0x1000, 0x1030, CodeRefType.fl_CN));
        Assert.True(Ref.AddCode(0x1000, 0x1010, CodeRefType.fl_JN));
        Assert.True(Ref.AddCode(0x1008, 0x1030, CodeRefType.fl_CN));
        Assert.True(Bytes.HasRef(Bytes.GetFlags(0x1030)));

        uint to = Ref.GetFirstCodeRefFrom(0x1000);
        Assert.Equal(0x1010u, to);
        to = Ref.GetNextCodeRefFrom(0x1000, to);
        Assert.Equal(0x1030u, to);
        // BadAddress marks the end of the walk.
        Assert.Equal(Bytes.BadAddress, Ref.GetNextCodeRefFrom(0x1000, to));

        uint from = Ref.GetFirstCodeRefTo(0x1030);
        Assert.Equal(0x1000u, from);
        Assert.Equal(0x1008u, Ref.GetNextCodeRefTo(0x1030, from));
        // Code references do not show up among data ones.
        Assert.Equal(Bytes.BadAddress, Ref.GetFirstDataRefTo(0x1030));
    }

    [Fact]
    public void DelCodeRemovesOneAndTheLastClearsTheReferenceBit()
    {
        Ref.AddCode(0x1000, 0x1030, CodeRefType.fl_CN);
        Ref.AddCode(0x1008, 0x1030, CodeRefType.fl_CN);
        // DelCode returns the count removed: 1, then 0 once the reference is gone.
        Assert.Equal(1, Ref.DelCode(0x1000, 0x1030, false));
        Assert.Equal(0, Ref.DelCode(0x1000, 0x1030, false));
        Assert.Equal(0x1008u, Ref.GetFirstCodeRefTo(0x1030));
        // The reference from 0x1008 remains, so the bit stays set until that last one is removed.
        Assert.True(Bytes.HasRef(Bytes.GetFlags(0x1030)));
        Assert.Equal(1, Ref.DelCode(0x1008, 0x1030, false));
        Assert.False(Bytes.HasRef(Bytes.GetFlags(0x1030)));
    }

    [Fact]
    public void DataReferencesWalkAndDelDataRemovesOne()
    {
        Assert.True(Ref.AddData(0x1000, 0x3000, DataRefType.dr_R));
        Assert.True(Ref.AddData(0x1000, 0x2000, DataRefType.dr_O));
        Assert.True(Ref.AddData(0x1010, 0x3000, DataRefType.dr_W));
        // Data targets are walked in ascending order whatever their reference type.
        Assert.Equal(0x2000u, Ref.GetFirstDataRefFrom(0x1000));
        Assert.Equal(0x3000u, Ref.GetNextDataRefFrom(0x1000, 0x2000));
        Assert.Equal(Bytes.BadAddress, Ref.GetNextDataRefFrom(0x1000, 0x3000));
        // Both references to 0x3000 are seen, from 0x1000 and then from 0x1010.
        Assert.Equal(0x1010u, Ref.GetNextDataRefTo(0x3000, Ref.GetFirstDataRefTo(0x3000)));
        Assert.Equal(Bytes.BadAddress, Ref.GetFirstCodeRefFrom(0x1000));

        // Only the reference from 0x1000 goes; the one from 0x1010 stays.
        Ref.DelData(0x1000, 0x3000);
        Assert.Equal(0x1010u, Ref.GetFirstDataRefTo(0x3000));
        Assert.Equal(Bytes.BadAddress, Ref.GetNextDataRefTo(0x3000, 0x1010));
    }
}

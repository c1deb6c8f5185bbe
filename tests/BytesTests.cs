/*
 * Exercises the byte-flag helpers of Bytes and IDC against test.db. It covers reading loaded bytes
 * and classifying flag words as code, data, tail or unknown. It also covers the data type and name
 * tests, comments, strings, and turning unknown bytes into code. Several tests write flags at
 * 0x1000, 0x2000 and 0x3000, while others expect the same addresses to be unknown, as the file
 * holds them.
 */
using System;
using IDACSharp;
using Xunit;

public class BytesTests
{
    public BytesTests()
    {
        // xUnit builds a new instance for every test, so the database is opened again before each
        // one.
        Kernel.Open();
    }

    [Fact]
    public void LoadedByteHasValueAndIsUnknown()
    {
        uint flags = Bytes.GetFlags(0x1000);
        Assert.True(IDC.HasValue(flags));
        // The low byte of the flag word holds the loaded value.
        Assert.Equal(0x55u, flags & 0xFF);
        Assert.True(Bytes.IsUnknown(flags));
        Assert.False(Bytes.IsHead(flags));
        // 0x5000 lies outside the loaded bytes, so its flags carry no value.
        Assert.False(IDC.HasValue(Bytes.GetFlags(0x5000)));
        // Bytes and IDC expose the same address constants.
        Assert.Equal(Bytes.BadAddress, IDC.BadAddress);
        Assert.Equal(Bytes.BadSelect, IDC.BadSelect);
        Assert.Equal(Bytes.MaxAddress, IDC.MaxAddress);
    }

    [Fact]
    public void SetFlagsToCodeDataAndTail()
    {
        Bytes.SetFlags(0x1000, 0x655);
        Bytes.SetFlags(0x1001, 0x589);
        Bytes.SetFlags(0x1002, 0x3E5);
        uint code = Bytes.GetFlags(0x1000), data = Bytes.GetFlags(0x1001), tail = Bytes.GetFlags(0x1002);
        Assert.True(Bytes.IsCode(code) && Bytes.IsHead(code) && !Bytes.IsData(code) && !Bytes.IsUnknown(code));
        Assert.True(Bytes.IsData(data) && Bytes.IsHead(data) && !Bytes.IsCode(data) && !Bytes.IsTail(data));
        Assert.True(Bytes.IsTail(tail) && !Bytes.IsHead(tail) && !Bytes.IsData(tail));
    }

    [Fact]
    public void EachDataTypeMatchesOneTestAndOnlyOnData()
    {
        Func<uint, bool>[] types = { Bytes.IsByte, Bytes.IsWord, Bytes.IsDwrd, Bytes.IsQwrd, Bytes.IsTbyt, Bytes.IsASCII,
            Bytes.IsStruct, Bytes.IsOwrd, Bytes.IsFloat, Bytes.IsDouble, Bytes.IsPackReal, Bytes.IsAlign, Bytes.Is3byte };
        for (uint i = 0; i < types.Length; i++)
        {
            // The type index i goes in the top four bits over the same low bits 0x578. For i = 2
            // the word is 0x20000578, and only types[2], IsDwrd, may answer true.
            Bytes.SetFlags(0x3000, 0x578 | (i << 28));
            uint flags = Bytes.GetFlags(0x3000);
            for (int j = 0; j < types.Length; j++)
            {
                Assert.Equal(i == j, types[j](flags));
            }
        }

        // The same type bits over 0x778 instead of 0x578 give false, so the type tests also need
        // the rest of the word to mark a data byte.
        Bytes.SetFlags(0x3000, 0x20000778);
        Assert.False(Bytes.IsDwrd(Bytes.GetFlags(0x3000)));
    }

    [Fact]
    public void NameFieldAndSingleBitFlags()
    {
        // In the name field, 0x4000 reads as a user name and 0xC000 as an auto name. 0x8000 reads
        // as a dummy name, which HasName excludes but HasAnyName counts.
        Assert.True(Bytes.HasUserName(0x4000) && Bytes.HasName(0x4000) && !Bytes.HasAutoName(0x4000));
        Assert.True(Bytes.HasDumyName(0x8000) && !Bytes.HasName(0x8000) && Bytes.HasAnyName(0x8000));
        Assert.True(Bytes.HasAutoName(0xC000) && Bytes.HasName(0xC000) && !Bytes.HasUserName(0xC000));
        // With both name bits clear no name test is true, whatever the lower bits hold.
        Assert.False(Bytes.HasAnyName(0x3FFF));
        Assert.True(Bytes.IsFlow(0x10000) && Bytes.IVar(0x80000) && Bytes.IsExtra(0x2000) && Bytes.HasRef(0x1000));
        // Each single-bit test is checked just below its bit with every lower bit set, showing
        // that no lower bit triggers it.
        Assert.False(Bytes.IsFlow(0xFFFF) || Bytes.IVar(0x7FFFF) || Bytes.IsExtra(0x1FFF) || Bytes.HasRef(0xFFF));
    }

    [Fact]
    public void MakeCommentSetsTheCommentBitAndAnEmptyOneClearsIt()
    {
        Assert.True(Bytes.MakeComment(0x1000, "entry"));
        Assert.True(Bytes.HasComment(Bytes.GetFlags(0x1000)));
        // An empty text removes the comment; the call still succeeds and the comment bit is
        // cleared.
        Assert.True(Bytes.MakeComment(0x1000, ""));
        Assert.False(Bytes.HasComment(Bytes.GetFlags(0x1000)));
        // The call fails outside the loaded bytes.
        Assert.False(Bytes.MakeComment(0x5000, "outside"));
    }

    [Fact]
    public void RepeatableCommentKeepsTheBitWhenTheRegularOneGoes()
    {
        Assert.True(Bytes.MakeRepeatableComment(0x1000, "seen everywhere"));
        Assert.True(Bytes.MakeComment(0x1000, "here"));
        Assert.True(Bytes.MakeComment(0x1000, null));
        // The repeatable comment keeps the bit after the regular one is removed with null; the bit
        // clears only when both are gone.
        Assert.True(Bytes.HasComment(Bytes.GetFlags(0x1000)));
        Assert.True(Bytes.MakeRepeatableComment(0x1000, null));
        Assert.False(Bytes.HasComment(Bytes.GetFlags(0x1000)));
    }

    [Fact]
    public void CStringIsMeasuredAndMadeWithTheLongestLength()
    {
        // A C string from 0x2000 measures 3 bytes. Length 0 asks MakeAscii for that longest
        // length, covering 0x2000 to 0x2002 and leaving 0x2003 unknown.
        Assert.Equal(3u, Bytes.GetMaxAsciiLength(0x2000, StringType.C));
        Assert.True(Bytes.MakeAscii(0x2000, 0, StringType.C));
        Assert.True(Bytes.IsASCII(Bytes.GetFlags(0x2000)));
        Assert.True(Bytes.IsTail(Bytes.GetFlags(0x2002)));
        Assert.True(Bytes.IsUnknown(Bytes.GetFlags(0x2003)));
    }

    [Fact]
    public void PascalStringCountsItsPrefixAndLengthOneAsksForTheLongest()
    {
        // The Pascal string from 0x2003 spans 6 bytes counting its prefix, so its last byte is
        // 0x2008. Length 1 also asks for the longest.
        Assert.Equal(6u, Bytes.GetMaxAsciiLength(0x2003, StringType.Pascal));
        Assert.True(Bytes.MakeAscii(0x2003, 1, StringType.Pascal));
        Assert.True(Bytes.IsTail(Bytes.GetFlags(0x2008)));
        Assert.True(Bytes.IsUnknown(Bytes.GetFlags(0x2009)));
    }

    [Fact]
    public void MakeAsciiFailsWhenTheBytesEndBeforeTheTerminator()
    {
        // From 0x2009 the loaded bytes end before any terminator, so the length is 0, MakeAscii
        // fails and the byte stays unknown.
        Assert.Equal(0u, Bytes.GetMaxAsciiLength(0x2009, StringType.C));
        Assert.False(Bytes.MakeAscii(0x2009, 0, StringType.C));
        Assert.True(Bytes.IsUnknown(Bytes.GetFlags(0x2009)));
    }

    [Fact]
    public void MakeCodeAndAnalyzeAreaTurnUnknownBytesIntoCode()
    {
        // MakeCode gives 1 when it creates code and 0 when the byte is already code.
        Assert.Equal(1, IDC.MakeCode(0x1000));
        Assert.True(Bytes.IsCode(Bytes.GetFlags(0x1000)));
        Assert.Equal(0, IDC.MakeCode(0x1000));
        // The range is half-open: 0x1003 becomes code while 0x1004 stays unknown.
        IDC.AnalyzeArea(0x1001, 0x1004);
        Assert.True(Bytes.IsCode(Bytes.GetFlags(0x1003)));
        Assert.True(Bytes.IsUnknown(Bytes.GetFlags(0x1004)));
        // AutoWait returns true once the requested analysis has run.
        Assert.True(KernelWin.AutoWait());
    }
}

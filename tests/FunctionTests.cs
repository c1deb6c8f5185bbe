/*
 * Exercises Function against test.db, whose functions start at 0x1000 (main, ending at 0x1010),
 * 0x1010 and 0x1030 (ending at 0x1040), with no function at 0x1020. It covers lookup by address
 * and index, neighbours, adding and deleting, default names, moving bounds, flags, comments and
 * reanalysis. A Function is compared with an Area by its bounds.
 */
using IDACSharp;
using Xunit;

public class FunctionTests
{
    public FunctionTests()
    {
        Kernel.Open();
    }

    [Fact]
    public void FindAndWalkTheFunctions()
    {
        // FindByAddress finds the function containing 0x1008, not only one starting there.
        using (Function main = Function.FindByAddress(0x1008))
        {
            Assert.Equal(new Area(0x1000, 0x1010), main);
            // The using block disposes it a second time.
            main.Dispose();
        }

        // 0x1020 lies between functions, so no object is returned.
        Assert.Null(Function.FindByAddress(0x1020));
        Assert.Equal(3, Function.TotalCount());
        Assert.Equal(0x1030u, Function.GetItem(2).Start);
        // An index past the last function gives null rather than an exception.
        Assert.Null(Function.GetItem(3));
        Assert.Equal(1, Function.IndexOf(0x1010));
        // IndexOf needs an address inside a function and gives -1 otherwise.
        Assert.Equal(-1, Function.IndexOf(0x1020));
        Assert.Equal(0x1010u, Function.GetPrev(0x1030).Start);
        // GetPrev skips the function holding the address: from 0x100F, inside main, there is none
        // before it.
        Assert.Null(Function.GetPrev(0x100F));
        Assert.Equal(0x1030u, Function.GetNext(0x1010).Start);
        Assert.Null(Function.GetNext(0x1030));
    }

    [Fact]
    public void AddAndDeleteStaticAndOnAnInstance()
    {
        // The free range 0x1020 to 0x1030 takes a new function, making four.
        Assert.True(Function.Add(0x1020, 0x1030));
        Assert.Equal(4, Function.TotalCount());
        // A range overlapping that new function is refused, and so is an empty range.
        Assert.False(Function.Add(0x1028, 0x1034));
        Assert.False(Function.Add(0x1050, 0x1050));
        // Delete takes any address inside the function; a second delete finds nothing.
        Assert.True(Function.Delete(0x1024));
        Assert.False(Function.Delete(0x1024));

        Function helper = Function.FindByAddress(0x1030);
        // The instance keeps its bounds after the deletion, so Add recreates the same function.
        Assert.True(helper.Delete());
        Assert.Null(Function.FindByAddress(0x1030));
        Assert.True(helper.Add());
        Assert.Equal(new Area(0x1030, 0x1040), Function.FindByAddress(0x1030));
    }

    [Fact]
    public void NameComesFromTheDatabaseOrDefaultsToSub()
    {
        Assert.Equal("main", Function.FindByAddress(0x1000).Name);
        // Without a stored name, the name is sub_ followed by the start address in hex.
        Assert.Equal("sub_1010", Function.FindByAddress(0x1010).Name);
    }

    [Fact]
    public void StartAndEndMoveTheFunctionUnlessTheKernelRefuses()
    {
        Function sub = Function.FindByAddress(0x1010);
        // Each setter takes effect only if the kernel accepts it. 0x1014 to 0x1028 holds, but
        // start 0x1028 (an empty function) and end 0x1034 (running into the function at 0x1030)
        // are refused, leaving the object as it was.
        sub.Start = 0x1014;
        sub.End = 0x1028;
        sub.Start = 0x1028;
        sub.End = 0x1034;
        Assert.Equal(new Area(0x1014, 0x1028), sub);
        Assert.Equal(new Area(0x1014, 0x1028), Function.FindByAddress(0x1014));
        Assert.Equal(new Area(0x1000, 0x1010), Function.FindByAddress(0x1000));
        Assert.Equal(new Area(0x1030, 0x1040), Function.FindByAddress(0x1030));
    }

    [Fact]
    public void FlagReachesTheKernelThroughUpdate()
    {
        Function main = Function.FindByAddress(0x1000);
        // Setting Flag changes only this object; the database sees the change after Update.
        main.Flag = FunctionFlag.NoRet | FunctionFlag.Lib;
        Assert.Equal((FunctionFlag)0, Function.FindByAddress(0x1000).Flag);
        Assert.True(main.Update());
        Assert.Equal(FunctionFlag.NoRet | FunctionFlag.Lib, Function.FindByAddress(0x1000).Flag);
    }

    [Fact]
    public void CommentsAreSetReadAndDeletedByAnEmptyValue()
    {
        Function main = Function.FindByAddress(0x1000);
        main.Comment = "entry point";
        main.RepeatableComment = "called once";
        Assert.Equal("entry point", Function.FindByAddress(0x1000).Comment);
        Assert.Equal("called once", main.RepeatableComment);
        // An empty string or null deletes the comment, which then reads back as empty.
        main.Comment = "";
        main.RepeatableComment = null;
        Assert.Equal("", main.Comment);
        Assert.Equal("", main.RepeatableComment);
    }

    [Fact]
    public void ReAnalyzeMakesCodeOfTheFunctionsUnknownBytes()
    {
        // Only this function's bytes change: 0x1033 becomes code, while 0x1010, in another
        // function, stays unknown.
        Function.FindByAddress(0x1030).ReAnalyze();
        Assert.True(Bytes.IsCode(Bytes.GetFlags(0x1033)));
        Assert.True(Bytes.IsUnknown(Bytes.GetFlags(0x1010)));
    }
}

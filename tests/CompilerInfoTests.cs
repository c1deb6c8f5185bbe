/*
 * Checks that CompilerInfo.ToString writes each field as a name=value line ending in a newline,
 * with size_e after size_s. The final empty string comes from the last newline.
 */
using System;
using IDACSharp;
using Xunit;

public class CompilerInfoTests
{
    [Fact]
    public void ToStringWritesOneNameValueLineEachWithSizeEAfterSizeS()
    {
        CompilerInfo info = new CompilerInfo { id = 1, cm = 2, size_i = 4, size_b = 1, size_e = 4, defalign = 8, size_s = 2, size_l = 4, size_ll = 8 };
        string[] lines = info.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None);
        Assert.Equal(new[] { "id=1", "cm=2", "size_i=4", "size_b=1", "defalign=8", "size_s=2", "size_e=4", "size_l=4", "size_ll=8", "" }, lines);
    }
}

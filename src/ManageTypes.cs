/*
 * Numeric codes shared with the kernel: function record flag bits and string kinds.
 */
using System;

namespace IDACSharp
{
	/// <summary>
	/// Bits combine: Far | Frame is 0x12.
	/// </summary>
	[Flags]
	public enum FunctionFlag : short
    {
        NoRet = 0x0001,
        Far = 0x0002,
        Lib = 0x0004,
        Static = 0x0008,
        Frame = 0x0010,
        UserFar = 0x0020,
        Hidden = 0x0040,
        Thunk = 0x0080,
        ButtomBP = 0x0100,
        NoRetPending = 0x0200,
        SPReady = 0x0400,
        PurgedOK = 0x0800,
        Tail = 0x1000
    }

    /// <summary>
    /// Implicit values run from C 0 through ULen4 6 and are passed to the kernel as short.
    /// </summary>
    public enum StringType : short
    {
        C,
        Pascal,
        Len2,
        Unicode,
        Len4,
        ULen2,
        ULen4
    }   
}

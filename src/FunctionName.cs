using System;

namespace IDACSharp
{
    public partial class Function
    {
        private static unsafe string GetFunctionName(UInt32 ea)
        {
            sbyte* buf = stackalloc sbyte[1024];
            // A null result, no function at ea, reads back as a null string.
            return IDA.CastCharToString(Module1.get_func_name(ea, buf, 1024));
        }
    }
}

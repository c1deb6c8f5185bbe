/*
 * Short static forwards: the sentinels come from Bytes, while code creation and area analysis go
 * straight to Module1.
 */
using System;
using System.Runtime.InteropServices;

namespace IDACSharp
{
    public class IDC
    {
        public static UInt32 BadAddress
        {
            get
            {
                return Bytes.BadAddress;
            }
        }

        public static UInt32 BadSelect
        {
            get
            {
                return Bytes.BadSelect;
            }
        }

        public static UInt32 MaxAddress
        {
            get
            {
                // Same value as the Bytes.MaxAddress initializer, but a literal rather than a read
                // of that field.
                return 0xFF000000;
            }
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool HasValue(UInt32 ea)
        {
            return Bytes.HasValue(ea);
        }

        public static int MakeCode(UInt32 ea)
        {
            // Returns create_insn's result unchanged.
            return Module1.create_insn(ea);
        }

        public static int AnalyzeArea(UInt32 start, UInt32 end)
        {
            return Module1.analyze_area(start, end);
        }
    }
}

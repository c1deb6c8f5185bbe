/*
 * Static façade over the kernel's flag and byte-level calls. Each predicate takes a flags word and
 * forwards it to the matching Module1 function, while the address-taking methods read or write
 * flags, attach comments and create strings. The usual order is GetFlags on an address, then one
 * or more predicates on the result. IDC reads BadAddress and BadSelect from the sentinel fields
 * here.
 */
using System;
using System.Runtime.InteropServices;

namespace IDACSharp
{
    public class Bytes
    {
        /// <summary>
        /// All bits set; IDC.BadAddress and IDC.BadSelect read these two fields rather than
        /// repeating the literal.
        /// </summary>
        public static UInt32 BadAddress = 0xFFFFFFFF;

        public static UInt32 BadSelect = 0xFFFFFFFF;

        /// <summary>
        /// IDC.MaxAddress returns its own literal of the same value instead of reading this field.
        /// </summary>
        public static UInt32 MaxAddress = 0xFF000000;

        /// <summary>
        /// Takes a flags word, such as GetFlags returns, not an address.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public static bool HasValue(UInt32 F)
        {
            return Module1.hasValue(F);
        }

        /// <summary>
        /// Reads the flags word the kernel stores for one address; pass it to the predicates below.
        /// </summary>
        public static UInt32 GetFlags(UInt32 ea)
        {
            return Module1.getFlags(ea);
        }

        /// <summary>
        /// Overwrites the whole flags word for ea with the given value.
        /// </summary>
        public static void SetFlags(UInt32 ea, UInt32 flags)
        {
            Module1.setFlags(ea, flags);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool IsCode(UInt32 F)
        {
            return Module1.isCode(F);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool IsData(UInt32 F)
        {
            return Module1.isData(F);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool IsTail(UInt32 F)
        {
            return Module1.isTail(F);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool IsUnknown(UInt32 F)
        {
            return Module1.isUnknown(F);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool IsHead(UInt32 F)
        {
            return Module1.isHead(F);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool IsFlow(UInt32 F)
        {
            return Module1.isFlow(F);
        }

        /// <summary>
        /// Forwards to isVar under the member name IVar.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public static bool IVar(UInt32 F)
        {
            return Module1.isVar(F);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool IsExtra(UInt32 F)
        {
            return Module1.hasExtra(F);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool HasComment(UInt32 F)
        {
            return Module1.has_cmt(F);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool HasRef(UInt32 F)
        {
            return Module1.hasRef(F);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool HasName(UInt32 F)
        {
            return Module1.has_name(F);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool HasDumyName(UInt32 F)
        {
            return Module1.has_dummy_name(F);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool HasAutoName(UInt32 F)
        {
            return Module1.has_auto_name(F);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool HasAnyName(UInt32 F)
        {
            return Module1.has_any_name(F);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool HasUserName(UInt32 F)
        {
            return Module1.has_user_name(F);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool IsByte(UInt32 F)
        {
            return Module1.isByte(F);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool IsWord(UInt32 F)
        {
            return Module1.isWord(F);
        }


        [return: MarshalAs(UnmanagedType.I1)]
        public static bool IsDwrd(UInt32 F)
        {
            return Module1.isDwrd(F);
        }


        [return: MarshalAs(UnmanagedType.I1)]
        public static bool IsQwrd(UInt32 F)
        {
            return Module1.isQwrd(F);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool IsOwrd(UInt32 F)
        {
            return Module1.isOwrd(F);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool IsTbyt(UInt32 F)
        {
            return Module1.isTbyt(F);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool IsFloat(UInt32 F)
        {
            return Module1.isFloat(F);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool IsDouble(UInt32 F)
        {
            return Module1.isDouble(F);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool IsPackReal(UInt32 F)
        {
            return Module1.isPackReal(F);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool IsASCII(UInt32 F)
        {
            return Module1.isASCII(F);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool IsStruct(UInt32 F)
        {
            return Module1.isStruct(F);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool IsAlign(UInt32 F)
        {
            return Module1.isAlign(F);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool Is3byte(UInt32 F)
        {
            return Module1.is3byte(F);
        }

        /// <summary>
        /// The text goes through CastStringToChar, so a null or empty comm reaches set_cmt as a
        /// null pointer. False picks the regular comment; MakeRepeatableComment passes true for the
        /// repeatable one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public static unsafe bool MakeComment(UInt32 ea, String comm)
        {
            return Module1.set_cmt(ea, IDA.CastStringToChar(comm), false);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static unsafe bool MakeRepeatableComment(UInt32 ea, String comm)
        {
            return Module1.set_cmt(ea, IDA.CastStringToChar(comm), true);
        }

        public static UInt32 GetMaxAsciiLength(UInt32 ea, StringType strtype)
        {
            // The string kind is passed as its short value, with false as the third argument.
            return Module1.get_max_ascii_length(ea, (short)strtype, false);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool MakeAscii(UInt32 ea, int len, StringType type)
        {
            // Any len of 1 or less, including zero and negatives, is replaced by the longest
            // string the kernel measures at ea. For example, MakeAscii(ea, 0, StringType.C)
            // measures with type 0 and then creates a string of that length.
            if (len <= 0x01)
            {
                len = (int)GetMaxAsciiLength(ea, type);
            }

            return Module1.make_ascii_string(ea, (UInt32)len, (short)type);
        }
    }
}

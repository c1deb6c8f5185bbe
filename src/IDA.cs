/*
 * Converts between managed strings and the char pointers that the kernel calls take and return.
 */
using System;
using System.Runtime.InteropServices;

namespace IDACSharp
{
    internal class IDA
    {
        /// <summary>
        /// Null or empty input gives a null pointer. Otherwise it returns an ANSI copy in global
        /// memory that the caller owns and releases with Marshal.FreeHGlobal, as KernelWin does.
        /// </summary>
        internal static unsafe sbyte* CastStringToChar(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return null;
            }

            IntPtr ptr = Marshal.StringToHGlobalAnsi(str);
            return (sbyte*)ptr.ToPointer();
        }
        internal static unsafe string CastCharToString(sbyte* str)
        {
            // A null pointer gives null.
            return Marshal.PtrToStringAnsi((IntPtr)str);
        }
        internal static unsafe string CastCharToUnicodeString(char* str)
        {
            return Marshal.PtrToStringUni((IntPtr)str);
        }
        /// <summary>
        /// Reads a NUL-terminated UTF-16 string; a null pointer yields null.
        /// </summary>
        internal static unsafe string CastCharToString(char* str)
        {
            return Marshal.PtrToStringUni((IntPtr)str);
        }
        internal static unsafe string CastCharToAnsiString(sbyte* str)
        {
            return Marshal.PtrToStringAnsi((IntPtr)str);
        }
    }
}

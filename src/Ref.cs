/*
 * Static forwards for adding, deleting and walking code and data cross-references. Walking uses
 * pairs: GetFirst...From or GetFirst...To gives the first address, and each GetNext call takes the
 * same ea plus the previous result as current. The enums are cast numerically to cref_t and
 * dref_t, so their values must line up with the kernel's.
 */
using System;
using System.Runtime.InteropServices;
using System.Linq;

namespace IDACSharp
{
    public class Ref
    {
        [return: MarshalAs(UnmanagedType.I1)]
        public static bool AddCode(UInt32 from, UInt32 to, CodeRefType type)
        {
            // type reaches the kernel by its number, e.g. fl_CN as 17.
            return Module1.add_cref(from, to, (cref_t)type);
        }

        public static int DelCode(UInt32 from, UInt32 to, [MarshalAs(UnmanagedType.I1)] bool expand)
        {
            // Returns the kernel's int result unchanged, with expand passed through.
            return Module1.del_cref(from, to, expand);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool AddData(UInt32 from, UInt32 to, DataRefType type)
        {
            return Module1.add_dref(from, to, (dref_t)type);
        }

        public static void DelData(UInt32 from, UInt32 to)
        {
            Module1.del_dref(from, to);
        }

        public static UInt32 GetFirstDataRefFrom(UInt32 ea)
        {
            return Module1.get_first_dref_from(ea);
        }

        public static UInt32 GetNextDataRefFrom(UInt32 ea, UInt32 current)
        {
            return Module1.get_next_dref_from(ea, current);
        }

        public static UInt32 GetFirstDataRefTo(UInt32 ea)
        {
            return Module1.get_first_dref_to(ea);
        }

        public static UInt32 GetNextDataRefTo(UInt32 ea, UInt32 current)
        {
            return Module1.get_next_dref_to(ea, current);
        }
        public static UInt32 GetFirstCodeRefFrom(UInt32 ea)
        {
            return Module1.get_first_cref_from(ea);
        }

        public static UInt32 GetNextCodeRefFrom(UInt32 ea, UInt32 current)
        {
            return Module1.get_next_cref_from(ea, current);
        }

        public static UInt32 GetFirstCodeRefTo(UInt32 ea)
        {
            return Module1.get_first_cref_to(ea);
        }

        public static UInt32 GetNextCodeRefTo(UInt32 ea, UInt32 current)
        {
            return Module1.get_next_cref_to(ea, current);
        }
    }

    /// <summary>
    /// Explicit values jump from fl_U 0 to 16, so each name keeps its number.
    /// </summary>
    public enum CodeRefType : short
    {
       fl_U = 0,
       fl_CF = 16,
       fl_CN = 17,
       fl_JF = 18,
       fl_JN = 19,
       fl_USobsolete = 20,
       fl_F = 21,
    }

    /// <summary>
    /// Sequential from dr_U 0 to dr_I 5.
    /// </summary>
    public enum DataRefType : short
    {
       dr_U = 0,
       dr_O = 1,
       dr_W = 2,
       dr_R = 3,
       dr_T = 4,
       dr_I = 5,
    }        
}

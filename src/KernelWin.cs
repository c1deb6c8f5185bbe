/*
 * Sends text to the kernel's output window and dialogs. Each string becomes a temporary ANSI
 * buffer that is passed to Module1 and freed right after. Null or empty text skips the call.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace IDACSharp
{
    public class KernelWin
    {
        /// <summary>
        /// Shows a Windows Forms dialog instead of going through the kernel.
        /// </summary>
        public static void MsgBox(string str)
        {
            MessageBox.Show(str);
        }

        /// <summary>
        /// A single string argument binds to Msg(String) instead, so braces in it are not treated
        /// as format items.
        /// </summary>
        public static void Msg(string format, params object[] args)
        {
            KernelWin.Msg(String.Format(format, args));
        }

        public static unsafe Int32 Msg(String str)
        {
            sbyte* b_str = IDA.CastStringToChar(str);
            if (b_str == null)
            {
                // Nothing to print: returns 0 without calling msg.
                return 0;
            }
            else
            {
                Int32 result = Module1.msg(b_str);
                Marshal.FreeHGlobal((IntPtr)b_str);
                return result;
            }
        }

        public static unsafe void Info(String str)
        {
            sbyte* b_str = IDA.CastStringToChar(str);
            if (b_str != null)
            {
                Module1.info(b_str);
                Marshal.FreeHGlobal((IntPtr)b_str);
            }
        }

        public static unsafe void Warning(String str)
        {
            sbyte* b_str = IDA.CastStringToChar(str);
            if (b_str != null)
            {
                Module1.warning(b_str);
                Marshal.FreeHGlobal((IntPtr)b_str);
            }
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool Jump(UInt32 ea)
        {
            return Module1.jumpto(ea, -1);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool AutoWait()
        {
           return Module1.autoWait();
        }

    }
}

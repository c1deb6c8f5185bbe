using System;
using System.IO;

namespace IDACSharp
{
    public class Loader
    {
        /// <summary>
        /// Declared but never assigned in this class.
        /// </summary>
        private static System.Type loaderType;

        public static void WriteLine(String format, params object[] args)
        {
            // The line break is appended before formatting, so the format string must not already
            // end with one if single spacing is wanted.
            WriteLine(string.Format(format + "\r\n", args));
        }

        public static void WriteLine(String str)
        {
            // A relative path, so the log lands in the process's current directory.
            File.AppendAllText("csharp.log", str);
        }
    }

}

/*
 * Loads a plug-in assembly by path, creates its first concrete ILoader class and forwards Init,
 * Start and Term to that one static instance. Start and Term therefore need an earlier Init that
 * found a class. Log text is appended to a file.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace IDACSharp
{
    public class Loader
    {
        /// <summary>
        /// The plug-in's class, set by Init, and the instance it runs.
        /// </summary>
        private static System.Type loaderType;

        private static ILoader loader;

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool Init(String file)
        {
            // Takes the first match in GetTypes order; any further implementations are ignored.
            loaderType = Assembly.LoadFrom(file).GetTypes()
                .FirstOrDefault(t => t.IsClass && !t.IsAbstract && typeof(ILoader).IsAssignableFrom(t));
            if (loaderType == null)
            {
                WriteLine("No class implementing ILoader in {0}", file);
                return false;
            }

            // Activator needs a public parameterless constructor on the chosen class.
            loader = (ILoader)Activator.CreateInstance(loaderType);
            return loader.Init();
        }

        public static void Start()
        {
            loader.Start();
        }

        public static void Term()
        {
            loader.Term();
        }

        public static void WriteLine(String format, params object[] args)
        {
            // Adds a CRLF after the formatted text; the single-string overload writes the text as
            // given.
            WriteLine(string.Format(format + "\r\n", args));
        }

        public static void WriteLine(String str)
        {
            // Relative path, so the log lands in the process's current directory.
            File.AppendAllText("csharp.log", str);
        }
    }

}

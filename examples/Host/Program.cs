using System;
using System.Runtime.InteropServices;
using IDACSharp;

namespace Host
{
    /// <summary>
    /// The example host: it does the host program's part and no more. It opens a database in the
    /// kernel stand-in, then runs a plug-in assembly through Loader.
    /// </summary>
    class Program
    {
        [DllImport("ida")]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool open_database(string path);

        static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: Host.exe DATABASE PLUGIN");
                return 2;
            }

            if (!open_database(args[0]))
            {
                Console.Error.WriteLine("cannot read " + args[0]);
                return 1;
            }

            if (!Loader.Init(args[1]))
            {
                return 1;
            }

            Loader.Start();
            Loader.Term();
            return 0;
        }
    }

    /// <summary>
    /// The sample plug-in: it lists the database's functions.
    /// </summary>
    public class ListFunctions : ILoader
    {
        public bool Init()
        {
            return true;
        }

        public void Start()
        {
            for (int i = 0; i < Function.TotalCount(); i++)
            {
                using (Function function = Function.GetItem(i))
                {
                    KernelWin.Msg("{0:X8}-{1:X8} {2}\n", function.Start, function.End, function.Name);
                }
            }
        }

        public void Term()
        {
        }
    }
}

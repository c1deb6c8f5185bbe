using System;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;

/// <summary>
/// Opens test.db in the kernel stand-in, as a host does before it runs a plug-in.
/// </summary>
static class Kernel
{
    [DllImport("ida")]
    [return: MarshalAs(UnmanagedType.I1)]
    static extern bool open_database(string path);

    public static void Open()
    {
        Assert.True(open_database(Path.Combine(Path.GetDirectoryName(typeof(Kernel).Assembly.Location), "test.db")));
    }

    [DllImport("libc")]
    static extern int dup(int fd);

    [DllImport("libc")]
    static extern int dup2(int fd, int fd2);

    /// <summary>
    /// What the kernel prints to standard output while action runs.
    /// </summary>
    public static string Output(Action action)
    {
        string path = Path.GetTempFileName();
        int saved = dup(1);
        using (FileStream file = File.OpenWrite(path))
        {
            dup2(file.SafeFileHandle.DangerousGetHandle().ToInt32(), 1);
            try
            {
                action();
            }
            finally
            {
                dup2(saved, 1);
            }
        }

        return File.ReadAllText(path);
    }
}

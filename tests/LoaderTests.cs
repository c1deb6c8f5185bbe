/*
 * Runs Loader twice: against this test assembly, whose Plugin records each call, and against the
 * IDACSharp assembly, which holds no ILoader class.
 */
using System.Collections.Generic;
using System.IO;
using IDACSharp;
using Xunit;

public class LoaderTests
{
    public class Plugin : ILoader
    {
        /// <summary>
        /// Static because Loader creates its own Plugin instance, so the test reads the calls from
        /// here.
        /// </summary>
        public static List<string> Calls = new List<string>();

        public bool Init()
        {
            Calls.Add("Init");
            return true;
        }

        public void Start()
        {
            Calls.Add("Start");
        }

        public void Term()
        {
            Calls.Add("Term");
        }
    }

    [Fact]
    public void LoaderRunsThePluginInOrder()
    {
        // Calls lives across tests, so it is emptied first.
        Plugin.Calls.Clear();
        Assert.True(Loader.Init(typeof(Plugin).Assembly.Location));
        Loader.Start();
        Loader.Term();
        Assert.Equal(new[] { "Init", "Start", "Term" }, Plugin.Calls);
    }

    [Fact]
    public void AnAssemblyWithNoPluginGivesFalseAndALogLine()
    {
        File.Delete("csharp.log");
        string file = typeof(Loader).Assembly.Location;
        Assert.False(Loader.Init(file));
        // Loader writes the failure to csharp.log in the working directory with a CRLF ending. The
        // file is deleted beforehand so only this line is read.
        Assert.Equal("No class implementing ILoader in " + file + "\r\n", File.ReadAllText("csharp.log"));
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.StandIn;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

namespace Game.Tests
{
    /// <summary>
    /// The program as a user starts it, once for all tests: the game server stand-in on free
    /// loopback ports, then the Player (Begin, the hotfix entry, LoginPanel), pointed at it.
    /// </summary>
    public class Client
    {
        public readonly GameServer.Server Server = new GameServer.Server("127.0.0.1");
        public readonly string StartOutput;

        public Client()
        {
            Server.Start(0, 0);
            var commands = Path.GetTempFileName();
            File.WriteAllText(commands, "ui\nquit\n");
            StartOutput = Capture(() => Program.Main(new[] { commands }));
            Begin.Instance.port = Server.LoginPort;
        }

        public static string Capture(Action action)
        {
            var output = new StringWriter();
            var stdout = Console.Out;
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(stdout);
            }
            return output.ToString().Replace("\r", "");
        }

        /// <summary>Runs console commands as the Player does and returns what they print.</summary>
        public string Run(params string[] commands)
        {
            return Capture(() =>
            {
                Engine.Init();
                foreach (var line in commands)
                {
                    Console.WriteLine(Shell.Execute(line));
                    Engine.Step();
                }
            });
        }
    }

    [CollectionDefinition("engine")]
    public class EngineCollection : ICollectionFixture<Client>
    {
    }

    /// <summary>Runs a class's tests in the order of the number in their names (T2 before T10), for jobs that go on from where the last one left the client.</summary>
    public class ByName : ITestCaseOrderer
    {
        public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
        {
            return testCases.OrderBy(t => int.Parse(System.Text.RegularExpressions.Regex.Match(t.TestMethod.Method.Name, @"\d+").Value)).ThenBy(t => t.TestMethod.Method.Name);
        }
    }
}

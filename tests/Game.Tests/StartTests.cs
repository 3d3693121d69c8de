using System;
using System.IO;
using Xunit;

namespace Game.Tests
{
    [Collection("engine")]
    public class StartTests
    {
        [Fact]
        public void PlayerStartRunsBeginThroughTheAppDomainToTheHotfixEntry()
        {
            var commands = Path.GetTempFileName();
            File.WriteAllText(commands, "ui\nquit\n");
            var output = new StringWriter();
            var stdout = Console.Out;
            Console.SetOut(output);
            try
            {
                Assert.Equal(0, Program.Main(new[] { commands }));
            }
            finally
            {
                Console.SetOut(stdout);
            }

            var text = output.ToString();
            Assert.Contains("[Log] hotfix entry started", text);
            Assert.Equal("Hotfix", Begin.Instance.appdomain.Assembly.GetName().Name);
            Assert.Contains("> ui\nBegin", text.Replace("\r", ""));
        }
    }
}

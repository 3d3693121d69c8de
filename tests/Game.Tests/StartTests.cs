/*
 * Asserts on the output the shared Client captured while the player started: the hotfix entry log,
 * the Hotfix assembly in Begin's app domain, the PlayerConfig load and the LoginPanel with its
 * account input.
 */
using Xunit;

namespace Game.Tests
{
    [Collection("engine")]
    public class StartTests
    {
        private readonly Client client;

        public StartTests(Client client)
        {
            this.client = client;
        }

        [Fact]
        public void PlayerStartRunsBeginThroughTheAppDomainToTheLoginPanel()
        {
            Assert.Contains("[Log] hotfix entry started", client.StartOutput);
            Assert.Equal("Hotfix", Begin.Instance.appdomain.Assembly.GetName().Name);
            Assert.Contains("Finish Load --- PlayerConfig --- Config.", client.StartOutput);
            Assert.Contains("    LoginPanel\n      account [input:", client.StartOutput);
        }
    }
}

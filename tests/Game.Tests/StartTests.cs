using Xunit;

namespace Game.Tests
{
    /// <summary>J01: start the client.</summary>
    public class StartTests
    {
        [Fact]
        public void StartShowsTheLoginScreenWithItsVersion()
        {
            using (var run = new ClientRun())
            {
                string screen = run.WaitFor("VLabel");
                Assert.Contains("Input_ID", screen);
                Assert.Contains("label \"Version 1.1.6\"", screen);
                // With the server up, no network tip may show on the login screen.
                Assert.DoesNotContain("NetTips", screen);
            }
        }

        [Fact]
        public void StartWithoutTheServerShowsTheNetworkTip()
        {
            using (var run = new ClientRun(withServer: false))
            {
                // The tip can only appear once the connection attempt has failed, so this wait is
                // stretched to 40 seconds.
                string screen = run.WaitFor("Could not connect to the network", 40f);
                Assert.DoesNotContain("LoginPanel", screen);
            }
        }
    }
}

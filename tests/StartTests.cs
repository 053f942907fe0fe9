/*
 * Checks that a Play built from "frames 400" logs the LoadingScreen scene, then the MainMenu
 * scene, and ends with menuStatusType MainMenu.
 */
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void LoadingScreenGivesWayToTheMainMenu()
        {
            var play = new Play("frames 400");
            // Carriage returns and the "Not Gold" and "FA" lines are removed, so only the two
            // scene lines are compared.
            Assert.Equal("scene LoadingScreen\nscene MainMenu\n", play.All.Replace("\r", "").Replace("Not Gold\n", "").Replace("FA\n", ""));
            Assert.Equal("MainMenu", play.Value("MenuManager.menuStatusType"));
        }
    }
}

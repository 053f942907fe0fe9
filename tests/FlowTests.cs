/*
 * Drives the game end to end through Play command scripts and checks the scene flow: menu to
 * loading screen to game, game over back through loading, the pause menu, HUD buttons,
 * screenshots, scenery motion and a quality logger. Menu, Game and Waves build the shared starting
 * points. Menu runs 400 frames on the first scene, Game clicks start and waits four seconds, and
 * Waves sets the tutorial-complete and gold preferences and loads the Game scene directly.
 * Assertions compare the exact text a batch of commands returns, so command order and frame counts
 * are part of what is tested. V and Near compare vector strings with a tolerance.
 */
using System.IO;
using UnityEngine;
using Xunit;
using Fa = System.Collections.Fa;

namespace Tests
{
    public class FlowTests
    {
        static Play Menu()
        {
            return new Play("frames 400");
        }

        static Play Game()
        {
            var play = Menu();
            play.Run("click MenuManager.StartGame_Button", "seconds 4");
            return play;
        }

        static Play Waves()
        {
            var play = Menu();
            // The preferences are set after the menu has run but before the Game scene loads. The
            // game therefore starts with the tutorial already marked complete, and the pause menu
            // later shows this gold as $120.
            PlayerPrefs.SetInt("TutorialModCompleteKey", 1);
            PlayerPrefs.SetFloat("GoldKey", 120);
            play.Run("scene Game");
            return play;
        }

        static Vector3 V(string text)
        {
            // Parses the vector text that Value returns, such as "(0, 10, 0)". The parentheses are
            // trimmed, the rest is split on ", ", and each part is read with the invariant culture
            // so the decimal point parses the same under any machine locale. Three parts are
            // expected; fewer throws on the index.
            var v = System.Array.ConvertAll(text.Trim('(', ')').Split(", "), s => float.Parse(s, System.Globalization.CultureInfo.InvariantCulture));
            return new Vector3(v[0], v[1], v[2]);
        }

        /// <summary>
        /// Passes when the two points are less than 0.01 apart; the failure message shows the
        /// expected vector beside the raw text.
        /// </summary>
        static void Near(Vector3 expected, string actual) => Assert.True(Vector3.Distance(expected, V(actual)) < 0.01f, expected + " vs " + actual);

        [Fact]
        public void StartGameShowsTheSavedCharacterMovingThenLoadsTheGame()
        {
            var play = Menu();
            // Two frames after the click the loading scene is up, and LoadingManager.indexScene
            // already holds 2.
            Assert.Equal("scene LoadingScreen\n", play.Run("click MenuManager.StartGame_Button", "frames 2"));
            Assert.Equal(2, LoadingManager.indexScene);
            // The templates are prefabs: only the clone is on screen.
            Assert.Equal("MaleCharacterSprite(Clone) active (-3.9917, -1, 0)\nMaleCharacterSprite not found\nFemaleCharacterSprite(Clone) not found\nLoadingCircle.transform.eulerAngles = (0, 0, 358.5)\n",
                play.Run("show MaleCharacterSprite(Clone)", "show MaleCharacterSprite", "show FemaleCharacterSprite(Clone)", "show LoadingCircle.transform.eulerAngles"));
            play.Run("seconds 1");
            // After one second the clone has moved 0.5 along x, from -3.9917 to -3.4917. The
            // circle has turned from 358.5 to 268.5, so it loses 90 degrees per second.
            Assert.Equal("MaleCharacterSprite(Clone) active (-3.4917, -1, 0)\nLoadingCircle.transform.eulerAngles = (0, 0, 268.5)\n",
                play.Run("show MaleCharacterSprite(Clone)", "show LoadingCircle.transform.eulerAngles"));
            // These two runs bound the Game scene load to between 2.9 and 3.1 seconds after the
            // first two frames. Nothing is printed over the 1.9 seconds, and the load line appears
            // within the next 0.2.
            Assert.Equal("", play.Run("seconds 1.9"));
            Assert.Equal("scene Game\nFA\n", play.Run("seconds 0.2"));
        }

        [Fact]
        public void GameOverShowsTheDeadCharacterThenThePanelAndItsButtonsGoThroughLoading()
        {
            // With no character ever saved, it shows the male.
            Assert.Equal("Dead", new Play("scene GameOverScene", "frames 1").Value("MaleCharacter(Clone).Animator.lastTrigger"));
            var play = Game();
            // Moving the character 20 units along negative x ends the game within three frames.
            Assert.Equal("scene GameOverScene\nFA\n", play.Run("move MaleCharacter(Clone) -20 0 0", "frames 3"));
            Assert.Equal("Dead", play.Value("MaleCharacter(Clone).Animator.lastTrigger"));
            // After death the rotation component is off and a drag finds nothing to touch, so
            // input no longer turns the character.
            Assert.Equal("False", play.Value("MaleCharacter(Clone).RotateCharacter.enabled"));
            Assert.Equal("nothing to touch at MaleCharacter(Clone)", play.Run("mouse drag MaleCharacter(Clone)").Trim());
            // The panel turns on between 1.9 and 2.0 seconds after the game over scene loads.
            Assert.Equal("GameOverPanel inactive (0, 0, 0)\n", play.Run("seconds 1.9", "show GameOverPanel"));
            Assert.Equal("GameOverPanel active (0, 0, 0)\n", play.Run("seconds 0.1", "show GameOverPanel"));
            play.Run("frames 1");
            Assert.Equal("GameOver", play.Value("GameOverManager._animation.clipName"));
            Assert.Equal(Fa.faConvert("بازی تمام شد"), play.Value("GameOverText.text"));

            // This restart goes through the loading screen before the Game scene, unlike the HUD
            // restart, which reloads Game directly.
            Assert.Equal("scene LoadingScreen\nscene Game\nFA\n", play.Run("click GameOverManager.RestartGameButton", "seconds 4"));
            play.Run("move MaleCharacter(Clone) -20 0 0", "frames 3");
            // StartsWith leaves any output printed after the menu loads unchecked.
            Assert.StartsWith("scene LoadingScreen\nscene MainMenu\n", play.Run("click GameOverManager.ReturnMainMenuButton", "seconds 4"));
            // The accumulated output in All is searched, so an error printed at any earlier step
            // also fails the test.
            Assert.DoesNotContain("error", play.All);
        }

        [Fact]
        public void SavedFemaleAndEnglishCarryThroughLoadingAndGameOver()
        {
            var play = Menu();
            // Both the language choice and character key 2 are set before the click, so both must
            // carry through the loading screen. The female sprite sits at -1.2 on y where the male
            // sits at -1.
            play.Run("set LanguageDropdown 1");
            PlayerPrefs.SetInt("CharacterKey", 2);
            Assert.Equal("scene LoadingScreen\nFemaleCharacterSprite(Clone) active (-3.9917, -1.2, 0)\nFemaleCharacterSprite not found\nMaleCharacterSprite(Clone) not found\n",
                play.Run("click MenuManager.StartGame_Button", "frames 2", "show FemaleCharacterSprite(Clone)", "show FemaleCharacterSprite", "show MaleCharacterSprite(Clone)"));
            Assert.Equal("FemaleCharacterSprite(Clone) active (-3.4917, -1.2, 0)\n", play.Run("seconds 1", "show FemaleCharacterSprite(Clone)"));
            // The line printed after each scene load reads EN here, where the default-language
            // runs print FA.
            Assert.Equal("scene Game\nEN\nscene GameOverScene\nEN\n", play.Run("seconds 3", "move FemaleCharacter(Clone) -20 0 0", "frames 3"));
            Assert.Equal("Dead", play.Value("FemaleCharacter(Clone).Animator.lastTrigger"));
            Assert.Equal("MaleCharacter(Clone) not found\n", play.Run("show MaleCharacter(Clone)"));
            // Two seconds on, the game over text is the plain English string rather than the
            // faConvert result checked in the default run.
            play.Run("seconds 2");
            Assert.Equal("Game Over", play.Value("GameOverText.text"));
        }

        [Fact]
        public void EscapePausesTheWavesAndResumeGoesOn()
        {
            var play = Waves();
            // In the Waves setup Escape opens the pause menu and stops time, unlike the tutorial
            // run that Game() starts.
            play.Run("seconds 1", "key Escape", "frames 1");
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal("PauseMenu active (0, 0, 0)\nAllGoldText.text = $120\nTrackPadRight inactive (0, 0, 0)\nPauseButton inactive (0, 0, 0)\nInventory inactive (0, 0, 0)\nWaveHUD inactive (0, 0, 0)\n",
                play.Run("show PauseMenu", "show AllGoldText.text", "show TrackPadRight", "show PauseButton", "show Inventory", "show WaveHUD"));
            // With time scale at 0, the wave countdown reads the same after three seconds and
            // nothing is printed, so the first wave cannot start while paused.
            string countdown = play.Value("WaveManager.waveCountdown");
            Assert.Equal("", play.Run("seconds 3"));
            Assert.Equal(countdown, play.Value("WaveManager.waveCountdown"));

            // Resume restores time scale 1 and swaps the pause menu back for the HUD controls
            // hidden above.
            play.Run("click PuseMenu.Resume_Btn", "frames 1");
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal("PauseMenu inactive (0, 0, 0)\nTrackPadRight active (0, 0, 0)\nPauseButton active (0, 0, 0)\nInventory active (0, 0, 0)\nWaveHUD active (0, 0, 0)\n",
                play.Run("show PauseMenu", "show TrackPadRight", "show PauseButton", "show Inventory", "show WaveHUD"));
            Assert.Contains("Spaning Wave:Wave 1", play.Run("seconds 4"));
            // The robot's printed state stays identical across two paused seconds but changes
            // within 30 frames of resuming, so enemies freeze under the pause too.
            string robot = play.Run("key Escape", "frames 1", "show SwordRobot(Clone)");
            Assert.Equal(robot, play.Run("seconds 2", "show SwordRobot(Clone)"));
            play.Run("click PuseMenu.Resume_Btn");
            Assert.NotEqual(robot, play.Run("frames 30", "show SwordRobot(Clone)"));
        }

        [Fact]
        public void EscapeDoesNothingBeforeTheTutorialReachesItsPauseStep()
        {
            var play = Game();
            play.Run("seconds 1", "key Escape", "frames 2");
            Assert.Equal("False", play.Value("TutorialModManager.pauseMenuClass.isPauseMenuActive"));
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal("PauseMenu inactive (0, 0, 0)\nPauseButton active (0, 0, 0)\n", play.Run("show PauseMenu", "show PauseButton"));
        }

        [Fact]
        public void HudButtonsRestartTheGameOrGoThroughLoadingToTheMenu()
        {
            var play = Game();
            Assert.Equal("scene Game\nFA\n", play.Run("click HUD.RestartGame_Btn", "frames 2"));
            Assert.StartsWith("scene LoadingScreen\nscene MainMenu\n", play.Run("click HUD.GetMainMenu_Btn", "seconds 4"));
        }

        [Fact]
        public void HudButtonsLeaveThePauseWithTimeRunning()
        {
            var play = Waves();
            play.Run("key Escape", "frames 1");
            Assert.Equal(0f, Time.timeScale);
            // The HUD restart from a paused game puts time scale back to 1, and the restarted run
            // still reaches wave 1 within four seconds. The menu button works from a fresh pause
            // as well.
            play.Run("click HUD.RestartGame_Btn", "frames 1");
            Assert.Equal(1f, Time.timeScale);
            Assert.Contains("Spaning Wave:Wave 1", play.Run("seconds 4"));
            Assert.StartsWith("scene LoadingScreen\nscene MainMenu\n", play.Run("key Escape", "frames 1", "click HUD.GetMainMenu_Btn", "seconds 4"));
        }

        [Fact]
        public void ScreenshotsAreNumberedAndTheSceneryTurnsAndFacesTheCamera()
        {
            // The old files are deleted first so the existence check can only pass on files this
            // run wrote. The numbering starts at 0 and goes up by one for each C press.
            File.Delete("screenshot_0.png");
            File.Delete("screenshot_1.png");
            var play = Game();
            Assert.Equal("screenshot screenshot_0.png\nscreenshot screenshot_1.png\n", play.Run("key C", "frames 1", "key C", "frames 1"));
            Assert.True(File.Exists("screenshot_0.png") && File.Exists("screenshot_1.png"));

            Assert.Equal("2", play.Value("Main Camera.Camera.aspect"));
            string turbine = play.Value("WindTurbine.transform.eulerAngles"), ring = play.Value("ShieldRing.transform.eulerAngles");
            play.Run("seconds 2");
            // Over two seconds the turbine turns 10 degrees about y and the ring 4 about x, which
            // is 5 and 2 degrees per second.
            Near(new Vector3(0, 10, 0) + V(turbine), play.Value("WindTurbine.transform.eulerAngles"));
            Near(new Vector3(4, 0, 0) + V(ring), play.Value("ShieldRing.transform.eulerAngles"));

            var camera = GameObject.Find("Main Camera").transform.position;
            // Each object's forward vector must equal the unit vector from its fixed position
            // toward the camera's position read from the scene, so both face the camera.
            Near((camera - new Vector3(8, 2, 20)).normalized, play.Value("LookAtSign.transform.forward"));
            Near((camera - new Vector3(-6, 0.1f, 12)).normalized, play.Value("Shell.transform.forward"));
        }

        [Fact]
        public void TestSettingsLogsTheQualityEveryFrameAcrossSceneLoads()
        {
            var play = Menu();
            // The logger is put on a new object while the menu is running. It prints the quality
            // level once per frame, starting at 1.
            new GameObject("T").AddComponent<TestSettings>();
            Assert.Equal("Quality Setting1\nQuality Setting1\n", play.Run("frames 2"));
            // The change to quality 4 shows on the very next frame.
            Assert.Equal("Quality Setting4\n", play.Run("click Setting.ChangeQualitySettings 4", "frames 1"));
            Assert.Equal("scene Game\nFA\nQuality Setting4\nQuality Setting4\n", play.Run("scene Game", "frames 2"));
            // Object T still exists after the Game scene load, so the logger carries across scene
            // changes.
            Assert.NotNull(GameObject.Find("T"));
        }
    }
}

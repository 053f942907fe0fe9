// The main menu (navigation, store, character preview, settings, Persian texts), played through the start.
using UnityEngine;
using Xunit;

namespace Tests
{
    public class MenuTests
    {
        /// <summary>Boots the start into the main menu, with that much gold saved (none when negative).</summary>
        static Play Menu(float gold = -1)
        {
            var play = new Play();
            if (gold >= 0) PlayerPrefs.SetFloat("GoldKey", gold);
            play.Run("frames 400");
            return play;
        }

        static void Active(Play play, bool on, params string[] names)
        {
            foreach (var name in names)
            {
                string line = play.Run("show " + name);
                Assert.Equal(name + (on ? " active" : " inactive"), line.Substring(0, line.IndexOf(" (")));
            }
        }

        static void Prefs(Play play, string value, params string[] keys)
        {
            foreach (var key in keys) Assert.Equal(key + " = " + value, key + " = " + play.Value(key));
        }

        const string Store = "click StoreItemManager.", Right = Store + "RightArrowButton", Left = Store + "LeftArrowButton",
            Buy = Store + "BuyItemButton", Return = Store + "ReturnButton", OpenStore = "click MenuManager.OpenStore_Button";

        [Fact]
        public void NavigationOpensEachViewAndReturnStepsBack()
        {
            var play = Menu();
            Assert.Equal("WaveKey = none", play.Run("prefs WaveKey").Trim());
            Assert.Equal("0", play.Value("WaveCounterText.Text.text"));

            play.Run(OpenStore);
            // Opening the store hands the view to the store camera and its category buttons, and
            // hides the main panel. The normal camera and the main panel come back only through
            // the store's Return.
            Active(play, true, "CMViewStore", "ReturnButton", "CharacterCategoryButton", "RifleCategoryButton", "PistalCategoryButton", "SwordCategoryButton");
            Active(play, false, "CMNormal", "MainMenuPanel");
            play.Run(Return);
            Active(play, true, "CMNormal", "MainMenuPanel");
            Active(play, false, "CMViewStore", "ReturnButton", "RifleCategoryButton");

            play.Run("click MenuManager.Setting_Btn");
            Active(play, true, "SettingPanel", "ReturnButton");
            Active(play, false, "MainMenuPanel");
            // Each settings page replaces the settings panel rather than stacking on it. So Return
            // from a page lands back on the settings panel, and a second Return is needed to reach
            // the main menu.
            foreach (var page in new[] { "Graphic", "Control", "Audio", "General" })
            {
                play.Run("click MenuManager." + page + "Category_Btn");
                Active(play, true, page + "Page");
                Active(play, false, "SettingPanel");
                play.Run(Return);
                Active(play, true, "SettingPanel");
                Active(play, false, page + "Page");
            }
            play.Run(Return);
            Active(play, true, "MainMenuPanel");
            Active(play, false, "SettingPanel", "ReturnButton");

            play.Run("click MenuManager.AboutWe_Button");
            Active(play, true, "AboutPanel", "ReturnButton");
            Active(play, false, "MainMenuPanel");
            play.Run(Return);
            Active(play, true, "MainMenuPanel");
            Active(play, false, "AboutPanel", "ReturnButton");

            // The bug report menu has two answers. Yes prints the page it opens as a "url" line.
            // No closes the dialog and brings the main panel back.
            play.Run("click MenuManager.BugReport_Btn");
            Active(play, true, "BugReportMenu");
            Active(play, false, "MainMenuPanel");
            Assert.Equal("url https://example.com/bug-report", play.Run("click MenuManager.BugReport_YesBtn").Trim());
            play.Run("click MenuManager.BugReport_NoBtn");
            Active(play, true, "MainMenuPanel");
            Active(play, false, "BugReportMenu");

            // The coming-soon message is checked through its Animation component: clicking starts
            // the clip of that name playing.
            play.Run("click MenuManager.ComingSoonMessageFunction");
            Assert.Equal("ComingSoonMessage", play.Value("ComingSoonMessage.Animation.clipName"));
            Assert.Equal("True", play.Value("ComingSoonMessage.Animation.isPlaying"));

            // Each profile button prints the address it opens as a "url" line, which is compared
            // exactly.
            Assert.Equal("url https://example.com/instagram/solrovo", play.Run("click InstagramURL.OpenSolroVoInstagramURL_Btn").Trim());
            Assert.Equal("url https://example.com/instagram/tortalor", play.Run("click InstagramURL.OpenTortaLorInstagramURL_Btn").Trim());
        }

        [Fact]
        public void StoreBrowsesBuysSelectsAndReturns()
        {
            var play = Menu(gold: 100);
            // The category buttons can be touched only once the store shows them.
            Assert.Equal("nothing to touch at RifleCategoryButton", play.Run("mouse down RifleCategoryButton").Trim());
            Assert.Equal("MainMenu", play.Value("MenuManager.menuStatusType"));
            // Run takes several commands in order, so the store opens before the mouse goes down
            // on the now visible category button.
            play.Run(OpenStore, "mouse down RifleCategoryButton");
            Active(play, true, "CMRifleCategory", "RightArrowButton", "SelectedText");
            // The rifle category starts on the first rifle, which is equipped. Only the right
            // arrow and the selected label show: no left arrow, because there is nothing before
            // the first item, and no buy button, because that item is owned.
            Active(play, false, "CMViewStore", "LeftArrowButton", "BuyButton", "RifleCategoryButton");

            // One step right builds the second rifle's preview in the character's right hand.
            // Since it is not owned, the buy button and price show, and the right arrow hides on
            // what is the last rifle.
            play.Run(Right);
            Assert.Equal("RightHand", play.Value("Rifle2(Clone).transform.parent"));
            Active(play, true, "BuyButton", "LeftArrowButton");
            Active(play, false, "RightArrowButton", "SelectedText");
            Assert.Equal("50", play.Value("BuyText.Text.text"));
            // Buying with 100 gold at a price of 50 leaves 50, both on screen and in GoldKey. It
            // also sets RifleKey to 2, the bought item's position.
            play.Run(Buy);
            Assert.Equal("50", play.Value("GoldText.Text.text"));
            Prefs(play, "50", "GoldKey");
            Prefs(play, "2", "RifleKey");

            // Back on the first rifle, owned but no longer the one selected, a select button
            // shows. Selecting it sets RifleKey back to 1.
            play.Run(Left);
            Active(play, true, "SelectButton");
            play.Run(Store + "SelectItemButton");
            Active(play, true, "SelectedText");
            Prefs(play, "1", "RifleKey");

            // Rifle2 is owned but only previewed now: Return puts the equipped Rifle1 back.
            play.Run(Right, Return, "frames 1");
            Assert.Equal("Rifle1(Clone)", play.Value("StoreItemManager.rifleItem_Obj"));
            Assert.Equal("Rifle2(Clone) not found", play.Run("show Rifle2(Clone)").Trim());
            Active(play, false, "CMRifleCategory", "RightArrowButton", "SelectButton");
            Active(play, true, "CMViewStore", "RifleCategoryButton");

            // The pistol preview hangs from the right leg rather than a hand.
            play.Run("mouse down PistalCategoryButton");
            Active(play, true, "CMPistalCategory");
            Assert.Equal("RightLeg", play.Value("Pistal1(Clone).transform.parent"));
            // The sword category opens on the equipped starter, so the selected label shows at
            // once.
            play.Run(Return, "mouse down SwordCategoryButton");
            Active(play, true, "CMSwordCategory", "SelectedText");
            play.Run(Return);
            Active(play, false, "CMSwordCategory");

            // Stepping right in the character category swaps the preview for the female character,
            // priced at 75. Her twin Uzis are built into her right and left hands, and the extra
            // frame lets the swap finish.
            play.Run("mouse down CharacterCategoryButton", Right, "frames 1");
            Assert.Equal("FemaleCharacter(Clone)", play.Value("MenuManager.activePlayer_Obj"));
            Assert.Equal("75", play.Value("BuyText.Text.text"));
            Assert.Equal("RightHand", play.Value("Uzi1_1.transform.parent"));
            Assert.Equal("LeftHand", play.Value("Uzi1_2.transform.parent"));
            Assert.Equal("FemaleCharacter(Clone)", play.Value("Uzi1_2.transform.parent.parent"));
        }

        [Fact]
        public void DraggingTurnsThePreviewAndOpeningTheStoreEasesItBack()
        {
            var play = Menu();
            // eulerAngles prints as "(x, y, z)". Splitting on ", " puts the yaw at index 1, and
            // the invariant culture makes the dot parse the same on any machine.
            float Turn() => float.Parse(play.Value("MaleCharacter(Clone).transform.eulerAngles").Split(", ")[1], System.Globalization.CultureInfo.InvariantCulture);
            // Ten drag events in a row, each one using whatever Mouse X axis value was last set.
            void Drag() { for (int i = 0; i < 10; i++) play.Run("mouse drag MaleCharacter(Clone)"); }

            // 162 degrees is the yaw the preview starts at.
            Assert.Equal(162, Turn());
            // The Mouse X axis is set to 30 once. It stays at that value for every later drag in
            // this test, including the ones after Return.
            play.Run("axis Mouse X 30");
            Drag();
            play.Run("frames 30");
            Assert.True(Turn() < 150);

            // Opening the store eases the yaw back to 162. After 120 frames it is there when
            // rounded to whole degrees, and the easing flag has cleared itself.
            play.Run(OpenStore, "frames 120");
            Assert.Equal(162, Turn(), 0);
            Assert.Equal("False", play.Value("MenuManager.isResetRotatePlayer"));

            // A drag while it eases back clears the flag, and the turn stays.
            play.Run(Return);
            Assert.Equal("True", play.Value("MenuManager.isResetRotatePlayer"));
            Drag();
            Assert.Equal("False", play.Value("MenuManager.isResetRotatePlayer"));
            play.Run("frames 30");
            Assert.True(Turn() < 150);
        }

        [Fact]
        public void SettingsControlsSaveTheirValuesSwitchTheLanguageAndResetToDefaults()
        {
            var play = Menu();
            // The commands set every settings control in one batch. A single frame afterwards is
            // enough for all of them to have been saved and applied.
            play.Run("set GraphicDropdown 3", "set FpsDropdown 0", "set ShadowToggle false", "set NormalSensitivityY 2", "set NormalSensitivityX 2.5",
                "set ZoomSensitivityY 3", "set ZoomSensitivityX 3.5", "set AutoFireToggle false", "set AudioSlider 0.5", "set MapToggle false",
                "set VibrationToggle false", "set LanguageDropdown 1", "frames 1");
            Prefs(play, "3", "GraphicKey");
            // FPS choice 0 is stored as 30 rather than as its index, and it becomes
            // Application.targetFrameRate.
            Prefs(play, "30", "FpsKey");
            Prefs(play, "2", "NormalSensitivityYKey");
            Prefs(play, "2.5", "NormalSensitivityXKey");
            Prefs(play, "3", "ZoomSensitivityYKey");
            Prefs(play, "3.5", "ZoomSensitivityXKey");
            Prefs(play, "0.5", "AudioGameKey");
            // Toggles are stored as integers, so each one switched off reads back as 0.
            Prefs(play, "0", "ShadowToggleKey", "AutoFireToggleKey", "MapActiveToggleKey", "VibrationToggleKey");
            Prefs(play, "1", "LanguageSettingKey");
            Assert.Equal(3, QualitySettings.GetQualityLevel());
            Assert.Equal(30, Application.targetFrameRate);
            Assert.Equal(0.5f, AudioListener.volume);
            // Language 1 shows the EN labels and hides the FA ones.
            Active(play, true, "StartEN", "StoreEN", "NameEN");
            Active(play, false, "StartFA", "StoreFA", "NameFA");
            // A preview built later takes the chosen language too (its own NameEN/NameFA).
            play.Run(OpenStore, "mouse down CharacterCategoryButton", Right, "frames 1");
            Assert.Equal("FemaleCharacter(Clone)", play.Value("NameEN.transform.parent"));
            Active(play, true, "NameEN");
            Active(play, false, "NameFA");

            // The first Return leaves the character category and the second leaves the store. The
            // extra frame lets the main menu settle before the reset.
            play.Run(Return, Return, "frames 1");
            // The reset prints "Reset Setting". One frame later every key holds its default again:
            // 1 for graphics, shadow, zoom X, audio and vibration, 60 for FPS and 0 for language.
            Assert.Equal("Reset Setting", play.Run("click Setting.ResetSettings_Button").Trim());
            play.Run("frames 1");
            Prefs(play, "1", "GraphicKey", "ShadowToggleKey", "ZoomSensitivityXKey", "AudioGameKey", "VibrationToggleKey");
            Prefs(play, "60", "FpsKey");
            Prefs(play, "0", "LanguageSettingKey");
            // The controls show the defaults as well as the keys, and language 0 brings the FA
            // labels back.
            Assert.Equal("1", play.Value("GraphicDropdown.Dropdown.value"));
            Assert.Equal("True", play.Value("ShadowToggle.Toggle.isOn"));
            Assert.Equal("1", play.Value("ZoomSensitivityX.Slider.value"));
            Assert.Equal("0", play.Value("LanguageDropdown.Dropdown.value"));
            Active(play, true, "StartFA", "StoreFA", "NameFA");
            Active(play, false, "StartEN", "StoreEN", "NameEN");
            Assert.Equal(1f, AudioListener.volume);
            Assert.Equal(1, QualitySettings.GetQualityLevel());
        }

        [Fact]
        public void PersianTextsAreShapedOnceAndTypedTextIsShownShaped()
        {
            var play = Menu();
            // شروع, مرد: each letter in its joined form, in visual (right-to-left) order.
            Assert.Equal("\uFEC9\uFEED\uFEAE\uFEB7", play.Value("StartFA.Text.text"));
            Assert.Equal("\uFEA9\uFEAE\uFEE3", play.Value("NameFA.TextMesh.text"));

            // The raw text is typed into TextFake and the shaped text is read from TextReal, three
            // frames later. The expected value is compared code point by code point.
            play.Run("click MenuManager.BugReport_Btn", "set TextFake بازی", "frames 3");
            Assert.Equal("\uFBFC\uFEAF\uFE8E\uFE91", play.Value("TextReal.Text.text"));
        }

        [Fact]
        public void BuyingNeedsGoldThatCoversThePriceAndSelectsOnlyTheBoughtItem()
        {
            // Too little: 74 gold for the 75-gold female character.
            var play = Menu(gold: 74);
            play.Run(OpenStore, "mouse down CharacterCategoryButton", Right, "frames 1");
            // With too little gold the purchase prints "Not Gold" and changes nothing. The balance
            // stays at 74, the character stays at 1, her unlock key is never written, and the buy
            // button stays up.
            Assert.Equal("Not Gold", play.Run(Buy).Trim());
            Assert.Equal("74", play.Value("GoldText.Text.text"));
            Prefs(play, "74", "GoldKey");
            Prefs(play, "1", "CharacterKey");
            Prefs(play, "none", "CharacterUnlockKey1");
            Active(play, true, "BuyButton");

            // Enough: 200 gold buys her, then an Uzi pair and a sword pair for her.
            play = Menu(gold: 200);
            // Buying her costs 75, leaving 200 − 75 = 125. Her unlock and selected keys become 1,
            // and the starter's selected key drops to 0, so only the bought character counts as
            // selected.
            play.Run(OpenStore, "mouse down CharacterCategoryButton", Right, "frames 1", Buy);
            Assert.Equal("125", play.Value("GoldText.Text.text"));
            Prefs(play, "125", "GoldKey");
            Prefs(play, "2", "CharacterKey");
            Prefs(play, "1", "CharacterUnlockKey1", "CharacterSelectedKey1");
            Prefs(play, "0", "CharacterSelectedKey0");
            Active(play, true, "SelectedText");

            // For the female character the rifle category offers an Uzi pair, so the purchase is
            // stored under the Uzi keys. At 50 gold it leaves 125 − 50 = 75.
            play.Run(Return, "mouse down RifleCategoryButton", Right, Buy);
            Prefs(play, "75", "GoldKey");
            Prefs(play, "2", "UziKey");
            Prefs(play, "1", "UziUnlockKey1", "UziSelectedKey1");
            Prefs(play, "0", "UziSelectedKey0");

            // Her sword pair also costs 50 and leaves 75 − 50 = 25. Again only the bought item
            // stays selected.
            play.Run(Return, "mouse down SwordCategoryButton", Right, Buy);
            Prefs(play, "25", "GoldKey");
            Prefs(play, "2", "FemaleSwordKey");
            Prefs(play, "1", "FemaleSwordUnlockKey1", "FemaleSwordSelectedKey1");
            Prefs(play, "0", "FemaleSwordSelectedKey0");
        }

        [Fact]
        public void FirstVisitGrantsTheStartersAndLaterVisitsKeepWhatWasSaved()
        {
            var play = Menu(gold: 100);
            // On a first visit the start unlocks and selects item 0 of each of the six item kinds
            // and sets each kind's Key to 1. CheckCounter 1 records that this seeding has run.
            foreach (var item in new[] { "Character", "Rifle", "Uzi", "Pistal", "MaleSword", "FemaleSword" })
                Prefs(play, "1", item + "UnlockKey0", item + "SelectedKey0", item + "Key");
            Prefs(play, "1", "CheckCounter");

            // Reloading the MainMenu scene runs the start again. The bought rifle stays selected,
            // with starter selected key 0 and RifleKey 2, and it is previewed, with the gold still
            // at 50, so the seeding is not repeated.
            play.Run(OpenStore, "mouse down RifleCategoryButton", Right, Buy, "scene MainMenu", "frames 10");
            Prefs(play, "0", "RifleSelectedKey0");
            Prefs(play, "1", "RifleSelectedKey1");
            Prefs(play, "2", "RifleKey");
            Assert.Equal("Rifle2(Clone)", play.Value("StoreItemManager.rifleItem_Obj"));
            Assert.Equal("50", play.Value("GoldText.Text.text"));
        }

        [Fact]
        public void SettingsAreSeededOnFirstLaunchAndLoadIntoTheControlsLater()
        {
            var play = Menu();
            // On a first launch each settings key is seeded, and Counter is set to 1.
            Prefs(play, "1", "Counter", "GraphicKey", "ShadowToggleKey", "NormalSensitivityYKey", "NormalSensitivityXKey", "ZoomSensitivityYKey",
                "ZoomSensitivityXKey", "AutoFireToggleKey", "AudioGameKey", "MapActiveToggleKey", "VibrationToggleKey");
            Prefs(play, "60", "FpsKey");
            Prefs(play, "0", "LanguageSettingKey");

            // These choices differ from the defaults. After the scene reload, the check that each
            // control shows them proves they were loaded from the keys rather than seeded again.
            play.Run("set GraphicDropdown 4", "set FpsDropdown 0", "set ShadowToggle false", "set ZoomSensitivityX 3", "set AudioSlider 0.25",
                "set LanguageDropdown 1", "set VibrationToggle false", "scene MainMenu", "frames 10");
            // Counter is still 1 after the reload, so the settings were not seeded a second time.
            Prefs(play, "1", "Counter");
            Prefs(play, "4", "GraphicKey");
            Assert.Equal("4", play.Value("GraphicDropdown.Dropdown.value"));
            Assert.Equal("0", play.Value("FpsDropdown.Dropdown.value"));
            Assert.Equal("False", play.Value("ShadowToggle.Toggle.isOn"));
            Assert.Equal("3", play.Value("ZoomSensitivityX.Slider.value"));
            Assert.Equal("0.25", play.Value("AudioSlider.Slider.value"));
            Assert.Equal("1", play.Value("LanguageDropdown.Dropdown.value"));
            Assert.Equal("False", play.Value("VibrationToggle.Toggle.isOn"));
            // The saved audio value is applied to the AudioListener again on load, not only shown
            // on the slider.
            Assert.Equal(0.25f, AudioListener.volume);
            Active(play, true, "StartEN", "NameEN");
        }
    }
}

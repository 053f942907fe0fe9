// Scene 1 "MainMenu": menu and settings UI, the store's asset, cameras, 3D category buttons and character previews.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Cinemachine;

namespace Example
{
    public static class MainMenuScene
    {
        /// <summary>
        /// Builds the whole menu scene in code. All four managers sit on one GameController object
        /// and get their references from this method rather than finding each other. After the
        /// managers come the cameras, the menu canvas and its panels, the settings pages and their
        /// default values, the two-language labels, and the store asset with its preview prefabs.
        /// </summary>
        public static void Build()
        {
            var gc = Kit.Obj("GameController", tag: "GameController");
            var menu = gc.Add<MenuManager>();
            var store = gc.Add<StoreItemManager>();
            var save = gc.Add<SaveAndLoadManager>();
            var setting = gc.Add<Setting>();
            var insta = gc.Add<InstagramURL>();
            // Each pair of managers is linked both ways: the menu holds the other three, each of
            // those holds the menu, and store and save hold each other.
            menu.storeItemManager = store; menu.saveAndLoadManager = save; menu.settingScript = setting;
            store.menuManager = save.menuManager = setting.menuManager = menu;
            store.saveAndLoadManager = save; save.storeItemManager = store;
            menu.bugReportURL = "https://example.com/bug-report";
            insta.solroVoURL = "https://example.com/instagram/solrovo";
            insta.tortaLorURL = "https://example.com/instagram/tortalor";

            // The Main Camera renders; the virtual cameras choose its view.
            Kit.Obj("Main Camera", null, new Vector3(0, 1.5f, 4), "MainCamera").Add<Camera>();
            // Every virtual camera except CMNormal starts inactive. CMNormal shares the Main
            // Camera's position (0, 1.5, 4), so the starting view matches the camera's own
            // placement.
            GameObject Cam(string name, Vector3 pos, bool on = false)
            {
                var cam = Kit.Obj(name, null, pos, active: on);
                cam.Add<CinemachineVirtualCamera>();
                return cam;
            }
            menu.cMNormal_Obj = Cam("CMNormal", new Vector3(0, 1.5f, 4), true);
            menu.cMViewStore_Obj = Cam("CMViewStore", new Vector3(0, 1.4f, 3));
            // The four category cameras are not stored on the menu; they reach the 3D buttons only
            // through Wire below.
            var characterCam = Cam("CMCharacterCategory", new Vector3(0, 1.2f, 2.5f));
            var rifleCam = Cam("CMRifleCategory", new Vector3(0.8f, 1.1f, 1.5f));
            var pistalCam = Cam("CMPistalCategory", new Vector3(0.5f, 0.6f, 1.5f));
            var swordCam = Cam("CMSwordCategory", new Vector3(-0.8f, 1.1f, 1.5f));

            var canvas = Kit.Obj("MenuCanvas");
            menu.hudAnim = canvas.Add<Animation>();
            // The chained assignment stores the panel on the menu and keeps it as the parent for
            // its text and the Start, Store and Setting labels.
            var main = menu.mainMenu_Obj = Kit.Obj("MainMenuPanel", canvas);
            menu.counterWave_Text = Kit.UIText("WaveCounterText", main);
            store.allGold_Text = Kit.UIText("GoldText", canvas, "0");
            // The return button, the about panel, the bug report menu, the arrows and the store
            // buttons all start hidden; only the main panel, the gold text and the coming-soon
            // message start active.
            menu.returnButton_Obj = Kit.Obj("ReturnButton", canvas, active: false);
            menu.aboutWe_Obj = Kit.Obj("AboutPanel", canvas, active: false);
            menu.comingSoonMessageAnim = Kit.Obj("ComingSoonMessage", canvas).Add<Animation>();
            menu.bugReportMenu_Obj = Kit.Obj("BugReportMenu", canvas, active: false);
            // The input field types into TextFake (hidden) and shows the shaped copy in TextReal.
            var input = Kit.Obj("BugReportInput", menu.bugReportMenu_Obj).Add<InputFiledConvert>();
            input.TextReal = Kit.UIText("TextReal", input.gameObject);
            input.TextFake = Kit.UIText("TextFake", input.gameObject);
            menu.rightArrowBtn_Obj = Kit.Obj("RightArrowButton", canvas, active: false);
            menu.leftArrowBtn_Obj = Kit.Obj("LeftArrowButton", canvas, active: false);
            store.buyButton_Obj = Kit.Obj("BuyButton", canvas, active: false);
            store.buyButton_Text = Kit.UIText("BuyText", store.buyButton_Obj);
            store.selectButton_Obj = Kit.Obj("SelectButton", canvas, active: false);
            store.selectedText_Obj = Kit.Obj("SelectedText", canvas, active: false);

            // Settings: the category list and its four pages with their controls.
            menu.settingPanel_Obj = Kit.Obj("SettingPanel", canvas, active: false);
            // Every settings page is a hidden child of the canvas itself, not of SettingPanel.
            GameObject Page(string name) => Kit.Obj(name, canvas, active: false);
            var graphic = menu.graphicCategory_Obj = Page("GraphicPage");
            var control = menu.controlCategory_Obj = Page("ControlPage");
            var audio = menu.audioCategory_Obj = Page("AudioPage");
            var general = menu.generalCategory_Obj = Page("GeneralPage");
            // Creates a named child of the page, adds a T component and returns the component, so
            // callers can set its fields directly.
            T Ctl<T>(string name, GameObject page) where T : Component => Kit.Obj(name, page).Add<T>();
            // Every toggle starts on, which matches the true values for shadow, auto fire, map and
            // vibration in defaultSettingValueClass.
            Toggle On(string name, GameObject page) { var t = Ctl<Toggle>(name, page); t.isOn = true; return t; }
            // Every slider starts at 1. That is full volume on the 0 to 1 audio range and a
            // mid-low value on the 0.1 to 5 sensitivity range. The bounds are set before the
            // value, so the 1 is kept within the new range.
            Slider Slide(string name, GameObject page, float min, float max)
            {
                var s = Ctl<Slider>(name, page);
                s.minValue = min; s.maxValue = max; s.value = 1;
                return s;
            }
            setting.dropdownGraphic = Ctl<Dropdown>("GraphicDropdown", graphic);
            // Index 1 is the second dropdown entry and matches graphicDropdown = 1 in the
            // defaults; the FPS dropdown below does the same.
            setting.dropdownGraphic.value = 1;
            setting.dropdownFps = Ctl<Dropdown>("FpsDropdown", graphic);
            setting.dropdownFps.value = 1;
            setting.shadowToggle = On("ShadowToggle", graphic);
            setting.normalSensitivityY = Slide("NormalSensitivityY", control, 0.1f, 5);
            setting.normalSensitivityX = Slide("NormalSensitivityX", control, 0.1f, 5);
            setting.zoomSensitivityY = Slide("ZoomSensitivityY", control, 0.1f, 5);
            setting.zoomSensitivityX = Slide("ZoomSensitivityX", control, 0.1f, 5);
            setting.autoFireToggle = On("AutoFireToggle", control);
            setting.audioGame_Slider = Slide("AudioSlider", audio, 0, 1);
            // The language dropdown keeps its initial value, which is the language_Dropdown = 0
            // default.
            setting.language_Dropdown = Ctl<Dropdown>("LanguageDropdown", general);
            setting.mapActiveToggle = On("MapToggle", general);
            setting.vibrationToggle = On("VibrationToggle", general);
            // Each default repeats the starting value given to its control above, so resetting to
            // defaults gives the same state the scene was built with.
            setting.defaultSettingValueClass = new DefaultSettingValueClass
            {
                graphicDropdown = 1, fpsDropdown = 1, shadowToggle = true,
                normalSensitivityY = 1, normalSensitivityX = 1, zoomSensitivityY = 1, zoomSensitivityX = 1,
                audioGameSlider = 1, language_Dropdown = 0, mapActiveToggle = true, vibrationToggle = true
            };
            // The controls' change events call the Setting handlers, as the editor wires them.
            setting.dropdownGraphic.onValueChanged.AddListener(setting.ChangeQualitySettings);
            // The listeners are added after all the starting values are set, so setting value or
            // isOn above calls no handler while the scene is being built.
            setting.dropdownFps.onValueChanged.AddListener(setting.ChangeFrameRate);
            setting.shadowToggle.onValueChanged.AddListener(setting.ChangeShadowToggle);
            setting.normalSensitivityY.onValueChanged.AddListener(setting.NormalSensitivityY);
            setting.normalSensitivityX.onValueChanged.AddListener(setting.NormalSensitivityX);
            setting.zoomSensitivityY.onValueChanged.AddListener(setting.ZoomSensitivityY);
            setting.zoomSensitivityX.onValueChanged.AddListener(setting.ZoomSensitivityX);
            // The handler's name has a non-Latin mark right after "Change"; a reference to it must
            // match Setting's declaration character for character.
            setting.autoFireToggle.onValueChanged.AddListener(setting.ChangeَAutoFireToggle);
            setting.audioGame_Slider.onValueChanged.AddListener(setting.AudioGame);
            setting.language_Dropdown.onValueChanged.AddListener(setting.ChangeLanguage);
            setting.mapActiveToggle.onValueChanged.AddListener(setting.ChangeMapActiveToggle);
            setting.vibrationToggle.onValueChanged.AddListener(setting.ChangeVibrationToggle);
            // Label fills both lists in the same call, so index i of allFAText_Obj and index i of
            // allENText_Obj are the same label in its two languages.
            var fa = new List<GameObject>();
            var en = new List<GameObject>();
            // Creates a Persian and an English text under the same parent. Only the Persian one
            // gets ConvertUIText. Both start active.
            void Label(GameObject parent, string name, string faText, string enText)
            {
                var f = Kit.UIText(name + "FA", parent, faText);
                f.gameObject.Add<ConvertUIText>();
                fa.Add(f.gameObject);
                en.Add(Kit.UIText(name + "EN", parent, enText).gameObject);
            }
            Label(main, "Start", "شروع", "Start");
            Label(main, "Store", "فروشگاه", "Store");
            Label(main, "Setting", "تنظیمات", "Settings");
            Label(general, "Language", "زبان", "Language");
            // ToArray copies the lists at this point, so a label made later is not part of either
            // array.
            setting.allFAText_Obj = fa.ToArray();
            setting.allENText_Obj = en.ToArray();

            // Store: each preview character carries the four 3D category buttons, shown in the store view only.
            // categoryButton_Obj lists them all, so a category hides them and Return shows them again.
            void Wire(GameObject button, int id, GameObject[] buttons)
            {
                button.Box(new Vector3(0.4f, 0.4f, 0.4f));
                var s = button.Add<SelectCategory3DButton>();
                s.categoryID = id; s.menuManager = menu; s.categoryButton_Obj = buttons;
                s.viewStore_Cam = menu.cMViewStore_Obj; s.characterCategory_Cam = characterCam;
                s.rifleCategory_Cam = rifleCam; s.pistalCategory_Cam = pistalCam; s.swordCategory_Cam = swordCam;
            }

            // Builds one store preview character as a prefab. It has a body box, a turn component,
            // the attachment points for guns, the four category buttons, and a Persian and an
            // English name label.
            GameObject Character(string name, string faName, string enName)
            {
                var c = Kit.Obj(name);
                c.Add<Animator>();
                // The box is 1.8 tall with its centre at 0.9, so it runs from the root's origin
                // (0.9 - 0.9 = 0) up to 1.8.
                c.Box(new Vector3(0.8f, 1.8f, 0.5f), new Vector3(0, 0.9f, 0));
                // 162 matches the y rotation in the facing vector that both CharacterItem entries
                // use as rotInStore.
                c.Add<RotateCharacter>().angle = 162;
                var r = c.Add<RefrenceToParentGuns>();
                r.spine1 = Kit.Obj("Spine1", c, new Vector3(0, 1.2f, 0)).transform;
                r.righttHand = Kit.Obj("RightHand", c, new Vector3(0.45f, 1, 0.1f)).transform;
                r.leftHand = Kit.Obj("LeftHand", c, new Vector3(-0.45f, 1, 0.1f)).transform;
                r.righttLeg = Kit.Obj("RightLeg", c, new Vector3(0.15f, 0.6f, 0)).transform;
                // Wired in the prefab: StoreItemManager reads the buttons' cameras before their Start runs.
                var buttons = new[]
                {
                    Kit.Obj("CharacterCategoryButton", c, new Vector3(0, 2.2f, 0), active: false),
                    Kit.Obj("RifleCategoryButton", c, new Vector3(0.9f, 1.1f, 0), active: false),
                    Kit.Obj("PistalCategoryButton", c, new Vector3(0.6f, 0.5f, 0), active: false),
                    Kit.Obj("SwordCategoryButton", c, new Vector3(-0.9f, 1.1f, 0), active: false)
                };
                // The ids run 1 to 4 in array order: Character = 1, Rifle = 2, Pistal = 3, Sword =
                // 4. All four buttons share the same array.
                for (int i = 0; i < 4; i++) Wire(buttons[i], i + 1, buttons);
                // buttons[0] is the id-1 character button; it is also stored on the attachment
                // component.
                r.categoryCharacterButton_Obj = buttons[0];
                var lang = c.Add<SettingOptionsLanguageCharacter>();
                // Both name labels sit at 2.5 m, 0.3 m above the character button at 2.2 m. Only
                // the Persian one gets ConvertTextMesh.
                var f = Kit.Obj("NameFA", c, new Vector3(0, 2.5f, 0));
                f.Add<TextMesh>().text = faName;
                f.Add<ConvertTextMesh>();
                var e = Kit.Obj("NameEN", c, new Vector3(0, 2.5f, 0));
                e.Add<TextMesh>().text = enName;
                // Each language gets a one-element array holding that language's name label.
                lang.faText_Obj = new[] { f };
                lang.enText_Obj = new[] { e };
                return Kit.Prefab(c);
            }
            // Uzi and female sword previews: a root holding the two weapons as child 0 and 1.
            GameObject Gun(string name, bool pair = false)
            {
                // With pair, the two weapons are created in order, so "_1" is child 0 and "_2" is
                // child 1.
                var g = Kit.Obj(name);
                if (pair) { Kit.Obj(name + "_1", g); Kit.Obj(name + "_2", g); }
                return Kit.Prefab(g);
            }

            // The same asset is kept in sp and on the store manager, so the lists filled below are
            // the ones the store reads.
            var sp = store.storePeroperties = Kit.Asset<StorePeroperties>("StorePeroperties");
            // Shared poses for the store. facing turns the character 162° about y. inHand is 0.2
            // forward and forward turns 90° about y. onLeg moves 0.1 along x, and down turns 90°
            // about x.
            Vector3 facing = new Vector3(0, 162, 0), inHand = new Vector3(0, 0, 0.2f), forward = new Vector3(0, 90, 0),
                onLeg = new Vector3(0.1f, 0, 0), down = new Vector3(90, 0, 0);
            // First item of each list is free; the second costs a few robot kills (25 gold each).
            sp.characterItems = new[]
            {
                new CharacterItem { name = "MaleCharacter", iD = 1, object_Obj = Character("MaleCharacter", "مرد", "Male"), rotInStore = facing, isFree = true },
                new CharacterItem { name = "FemaleCharacter", iD = 2, object_Obj = Character("FemaleCharacter", "زن", "Female"), purchasePrice = 75, rotInStore = facing }
            };
            // Every store list follows the same pattern: iD 1 is free and iD 2 costs 50, except
            // the female character, who costs 75.
            sp.weaponsRifleItem = new[]
            {
                new WeaponsRifleItem { name = "Rifle1", iD = 1, object_Obj = Gun("Rifle1"), posInStore = inHand, rotInStore = forward, isFree = true },
                new WeaponsRifleItem { name = "Rifle2", iD = 2, object_Obj = Gun("Rifle2"), purchasePrice = 50, posInStore = inHand, rotInStore = forward }
            };
            // Both Uzi entries give identical poses to the first and second gun; only the price
            // and the prefab differ.
            sp.weaponsUziItem = new[]
            {
                new WeaponsUziItem { name = "Uzi1", iD = 1, object_Obj = Gun("Uzi1", true), isFree = true,
                    posInStore_FirstUzi = inHand, rotInStore_FirstUzi = forward, posInStore_TwoUzi = inHand, rotInStore_TwoUzi = forward },
                new WeaponsUziItem { name = "Uzi2", iD = 2, object_Obj = Gun("Uzi2", true), purchasePrice = 50,
                    posInStore_FirstUzi = inHand, rotInStore_FirstUzi = forward, posInStore_TwoUzi = inHand, rotInStore_TwoUzi = forward }
            };
            sp.weaponsPistalItem = new[]
            {
                new WeaponsPistalItem { name = "Pistal1", iD = 1, object_Obj = Gun("Pistal1"), posInStore = onLeg, rotInStore = down, isFree = true },
                new WeaponsPistalItem { name = "Pistal2", iD = 2, object_Obj = Gun("Pistal2"), purchasePrice = 50, posInStore = onLeg, rotInStore = down }
            };
            sp.weaponsSwordItems = new[]
            {
                new WeaponsSwordItem { name = "Sword1", iD = 1, object_Obj = Gun("Sword1"), posInStore = inHand, rotInStore = down, isFree = true },
                new WeaponsSwordItem { name = "Sword2", iD = 2, object_Obj = Gun("Sword2"), purchasePrice = 50, posInStore = inHand, rotInStore = down }
            };
            // Both female sword entries use the paired prefab from Gun, and the first and second
            // sword share the same pose.
            sp.weaponsFemaleSwordItems = new[]
            {
                new WeaponsFemaleSwordItem { name = "FemaleSwords1", iD = 1, object_Obj = Gun("FemaleSwords1", true), isFree = true,
                    posInStore_FirstSword = inHand, rotInStore_FirstSword = down, posInStore_TwoSword = inHand, rotInStore_TwoSword = down },
                new WeaponsFemaleSwordItem { name = "FemaleSwords2", iD = 2, object_Obj = Gun("FemaleSwords2", true), purchasePrice = 50,
                    posInStore_FirstSword = inHand, rotInStore_FirstSword = down, posInStore_TwoSword = inHand, rotInStore_TwoSword = down }
            };
        }
    }
}

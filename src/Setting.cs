/*
 * Stores game options in PlayerPrefs and mirrors them into the UI controls and engine settings.
 * Start waits 0.1 seconds, writes first-run values when the Counter key is still 0, then runs each
 * Load method to read stored values back into the dropdowns, toggles and sliders, applying
 * quality, frame rate, volume and language on the way. The public methods that take a value store
 * it under the same keys the Load methods read, and ResetSettings_Button restores the values held
 * in DefaultSettingValueClass. Language selection switches between two groups of text objects here
 * and asks the active player character to do the same.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Setting : MonoBehaviour
{
    /// <summary>
    /// Reset values copied into the controls by ResetSettings_Button; SaveBasicSetting does not
    /// read them and stores the controls' current values instead.
    /// </summary>
    public DefaultSettingValueClass defaultSettingValueClass;

    /// <summary>
    /// menuManager may be null; LoadTextLanguage then skips refreshing the player character's
    /// texts.
    /// </summary>
    [Header("Reference")]
    public MenuManager menuManager;

    [Header("Graphic Category")]
    public Dropdown dropdownGraphic;
    /// <summary>
    /// Index 0 stands for 30 fps and index 1 for 60, while PlayerPrefs stores the frame rate
    /// itself; dropdownGraphic's index is used directly as the quality level.
    /// </summary>
    public Dropdown dropdownFps;
    public Toggle shadowToggle;

    [Header("Control Category")]
    public Slider normalSensitivityY;
    public Slider normalSensitivityX;
    public Slider zoomSensitivityY;
    public Slider zoomSensitivityX;
    public Toggle autoFireToggle;

    [Header("Audio Category")]
    public Slider audioGame_Slider;


    /// <summary>
    /// languageType is derived from the stored language index (0 FA, 1 EN) and read by
    /// SettingOptionsLanguageCharacter.
    /// </summary>
    [Header("General Category")]
    public LanguageType languageType;
    public Dropdown language_Dropdown;
    public Toggle mapActiveToggle;
    public Toggle vibrationToggle;

    //list text
    public GameObject[] allFAText_Obj;
    /// <summary>
    /// LoadTextLanguage shows this group for EN and allFAText_Obj for FA, hiding the other.
    /// </summary>
    public GameObject[] allENText_Obj;

    /// <summary>
    /// Copy of the Counter key; 0, which PlayerPrefs also returns for a missing key, means
    /// first-run values were never written.
    /// </summary>
    private int countSave;


    public enum LanguageType
    {
        FA, EN
    }

    /// <summary>
    /// Runs as a coroutine so loading starts 0.1 seconds after Start is called instead of within
    /// it.
    /// </summary>
    IEnumerator Start()
    {
        yield return new WaitForSeconds(0.1f);


        // Must precede the loads: on a first run it writes every key they read, which would
        // otherwise all read back as 0.
        SaveBasicSetting();
        LoadQualitySettings();
        LoadFrameRate();
        LoadShadowToggle();
        LoadSensitivity();
        LoadAutoFire();

        LoadAudioGame();
        LoadLanguageSettings();
        LoadMapActiveToggle();
        LoadVibrationToggle();

    }



    /// <summary>
    /// Writes a starting value for every key once, then sets Counter to 1 so later runs skip this
    /// block; quality and frame rate are fixed at level 1 and 60, while the sliders and language
    /// dropdown contribute whatever values they hold at this moment.
    /// </summary>
    private void SaveBasicSetting()
    {
        countSave = PlayerPrefs.GetInt("Counter");

        if (countSave == 0)
        {
            // Graphic Category
            QualitySettings.SetQualityLevel(1);
            // Stores the level the engine reports after the call rather than the literal.
            PlayerPrefs.SetInt("GraphicKey", QualitySettings.GetQualityLevel());
            Application.targetFrameRate = 60;
            PlayerPrefs.SetInt("FpsKey", Application.targetFrameRate);




            // shadow toggle
            shadowToggle.isOn = true;
            PlayerPrefs.SetInt("ShadowToggleKey", 1);


            //Control Category
            PlayerPrefs.SetFloat("NormalSensitivityYKey", normalSensitivityY.value);
            PlayerPrefs.SetFloat("NormalSensitivityXKey", normalSensitivityX.value);
            PlayerPrefs.SetFloat("ZoomSensitivityYKey", zoomSensitivityY.value);
            PlayerPrefs.SetFloat("ZoomSensitivityXKey", zoomSensitivityX.value);
            PlayerPrefs.SetInt("AutoFireToggleKey", 1);




            //  Audio Category
            PlayerPrefs.SetFloat("AudioGameKey", audioGame_Slider.value);




            //General Category
            PlayerPrefs.SetInt("LanguageSettingKey", language_Dropdown.value);
            PlayerPrefs.SetInt("MapActiveToggleKey", 1);
            PlayerPrefs.SetInt("VibrationToggleKey", 1);






            countSave = 1;

            // In this class Counter is written only here, so this block runs once per PlayerPrefs
            // store until that key is cleared.
            PlayerPrefs.SetInt("Counter", countSave);
        }
    }


    /// <summary>
    /// Copies each default into its control, then stores the control's value, so PlayerPrefs
    /// matches what the UI shows; of the engine settings, only the frame rate is applied directly
    /// here.
    /// </summary>
    public void ResetSettings_Button()
    {
        //Graphic
        dropdownGraphic.value = defaultSettingValueClass.graphicDropdown;
        dropdownFps.value = defaultSettingValueClass.fpsDropdown;
        shadowToggle.isOn = defaultSettingValueClass.shadowToggle;


        PlayerPrefs.SetInt("GraphicKey", dropdownGraphic.value);
        // Example: index 1 sets 60 and stores 60; an index other than 0 or 1 keeps the current
        // target and stores that.
        switch(dropdownFps.value)
        {
            case 0:
                Application.targetFrameRate = 30;

                break;

            case 1:
                Application.targetFrameRate = 60;

                break;
        }
        PlayerPrefs.SetInt("FpsKey", Application.targetFrameRate);


        // Stores 1 for on and 0 for off, the encoding LoadShadowToggle reads; the map and
        // vibration switches below use the same scheme.
        switch (shadowToggle.isOn)
        {
            case true:
                if (shadowToggle.isOn)
                {
                    PlayerPrefs.SetInt("ShadowToggleKey", 1);
                }
                break;

            default:
                PlayerPrefs.SetInt("ShadowToggleKey", 0);

                break;
        }



        //Control
        normalSensitivityY.value = defaultSettingValueClass.normalSensitivityY;
        normalSensitivityX.value = defaultSettingValueClass.normalSensitivityX;
        zoomSensitivityY.value = defaultSettingValueClass.zoomSensitivityY;
        zoomSensitivityX.value = defaultSettingValueClass.zoomSensitivityX;
        // Auto fire resets to on and does not come from DefaultSettingValueClass, which has no
        // field for it.
        autoFireToggle.isOn = true;

        PlayerPrefs.SetFloat("NormalSensitivityYKey", normalSensitivityY.value);
        PlayerPrefs.SetFloat("NormalSensitivityXKey", normalSensitivityX.value);
        PlayerPrefs.SetFloat("ZoomSensitivityYKey", zoomSensitivityY.value);
        PlayerPrefs.SetFloat("ZoomSensitivityXKey", zoomSensitivityX.value);
        PlayerPrefs.SetInt("AutoFireToggleKey", 1);


        //Audio
        audioGame_Slider.value = defaultSettingValueClass.audioGameSlider;

        // Slider.value clamps to the slider's range, so this stores the clamped default.
        PlayerPrefs.SetFloat("AudioGameKey", audioGame_Slider.value);


        //general
        language_Dropdown.value = defaultSettingValueClass.language_Dropdown;
        mapActiveToggle.isOn = defaultSettingValueClass.mapActiveToggle;
        vibrationToggle.isOn = defaultSettingValueClass.vibrationToggle;

        // Only the index is stored here; languageType and the visible text groups change through
        // ChangeLanguage or LoadLanguageSettings.
        PlayerPrefs.SetInt("LanguageSettingKey", language_Dropdown.value);
        switch (mapActiveToggle.isOn)
        {
            case true:
                if (mapActiveToggle.isOn)
                {
                    PlayerPrefs.SetInt("MapActiveToggleKey", 1);
                }

                break;

            default:
                PlayerPrefs.SetInt("MapActiveToggleKey", 0);
                break;
        }
        switch (vibrationToggle.isOn)
        {
            case true:
                if (vibrationToggle.isOn)
                {
                    PlayerPrefs.SetInt("VibrationToggleKey", 1);
                }

                break;

            default:
                PlayerPrefs.SetInt("VibrationToggleKey", 0);
                break;
        }


       

        print("Reset Setting");
    }







    #region Load Saved Data

    /// <summary>
    /// Applies the stored level first, then shows the level the engine reports, so the dropdown
    /// reflects what is in effect.
    /// </summary>
    private void LoadQualitySettings()
    {
        QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("GraphicKey"));
        dropdownGraphic.value = QualitySettings.GetQualityLevel();
    }


    private void LoadFrameRate()
    {
        // The stored value is a frame rate, not an index: 30 selects index 0 and 60 index 1, while
        // any other value, such as 0 from a missing key, is still applied as the target but leaves
        // the dropdown as it was.
        Application.targetFrameRate = PlayerPrefs.GetInt("FpsKey");

        if (Application.targetFrameRate == 30)
        {
            dropdownFps.value = 0;
        }
        else if (Application.targetFrameRate == 60)
        {
            dropdownFps.value = 1;
        }

    }


    private void LoadShadowToggle()
    {
        // Stored 1 turns the toggle on and 0 off; any other value leaves it unchanged, as in the
        // auto fire, map and vibration loaders below.
        switch (PlayerPrefs.GetInt("ShadowToggleKey"))
        {
            case 0:
                shadowToggle.isOn = false;

                break;

            case 1:
                shadowToggle.isOn = true;

                break;
        }
    }


    private void LoadSensitivity()
    {
        // Restores slider positions only; nothing else in this class applies sensitivity.
        normalSensitivityY.value = PlayerPrefs.GetFloat("NormalSensitivityYKey");
        normalSensitivityX.value = PlayerPrefs.GetFloat("NormalSensitivityXKey");
        zoomSensitivityY.value = PlayerPrefs.GetFloat("ZoomSensitivityYKey");
        zoomSensitivityX.value = PlayerPrefs.GetFloat("ZoomSensitivityXKey");
    }

    private void LoadAutoFire()
    {
        switch (PlayerPrefs.GetInt("AutoFireToggleKey"))
        {
            case 0:
                autoFireToggle.isOn = false;

                break;

            case 1:
                autoFireToggle.isOn = true;

                break;
        }
    }


    private void LoadAudioGame()
    {
        // Volume comes from the slider after assignment, so AudioListener receives the
        // slider-clamped value.
        audioGame_Slider.value = PlayerPrefs.GetFloat("AudioGameKey");
        AudioListener.volume = audioGame_Slider.value;
    }

    private void LoadLanguageSettings()
    {
        // The dropdown takes the raw index; languageType changes only for 0 or 1 and otherwise
        // keeps its previous value, yet the text groups are refreshed either way.
        int languageValue = PlayerPrefs.GetInt("LanguageSettingKey");
        language_Dropdown.value = languageValue;

        switch (languageValue)
        {
            case 0:
                languageType = LanguageType.FA;
                print("FA");
                break;
                    
            case 1:
                languageType = LanguageType.EN;
                print("EN");
                break;


        }

        LoadTextLanguage();
    }

    private void LoadMapActiveToggle()
    {
        switch (PlayerPrefs.GetInt("MapActiveToggleKey"))
        {
            case 0:
                mapActiveToggle.isOn = false;

                break;

            case 1:
                mapActiveToggle.isOn = true;

                break;
        }
    }

    private void LoadVibrationToggle()
    {
        switch (PlayerPrefs.GetInt("VibrationToggleKey"))
        {
            case 0:
                vibrationToggle.isOn = false;

                break;

            case 1:
                vibrationToggle.isOn = true;

                break;
        }
    }



    #endregion



    //change graphic

    public void ChangeQualitySettings(int value)
    {
        // The dropdown index is the quality level; the stored value is the level read back from
        // the engine.
        QualitySettings.SetQualityLevel(value);

        PlayerPrefs.SetInt("GraphicKey", QualitySettings.GetQualityLevel());
    }



    //change fps

    public void ChangeFrameRate(int value)
    {
        // Value 0 sets 30 and 1 sets 60; other values leave the target as it was, and whatever the
        // target is gets stored.
        switch(value)
        {
            case 0:
                Application.targetFrameRate = 30;
                break;

            case 1:
                Application.targetFrameRate = 60;
                break;
        }



        PlayerPrefs.SetInt("FpsKey", Application.targetFrameRate);
    }


    //change shadow

    public void ChangeShadowToggle(bool value)
    {
        switch (value)
        {
            case true:
                if (value)
                {
                    PlayerPrefs.SetInt("ShadowToggleKey", 1);
                }

                break;

            default:
                PlayerPrefs.SetInt("ShadowToggleKey", 0);
                break;
        }
    }


    //Normal Sensitivity Y
    public void NormalSensitivityY(float value)
    {
        
        PlayerPrefs.SetFloat("NormalSensitivityYKey", value);
    }

    //Normal Sensitivity X
    public void NormalSensitivityX(float value)
    {

        PlayerPrefs.SetFloat("NormalSensitivityXKey", value);
    }

    //Zoom Sensitivity Y
    public void ZoomSensitivityY(float value)
    {

        PlayerPrefs.SetFloat("ZoomSensitivityYKey", value);
    }

    //Zoom Sensitivity X
    public void ZoomSensitivityX(float value)
    {

        PlayerPrefs.SetFloat("ZoomSensitivityXKey", value);
    }


    //change auto fire toggle
    public void ChangeَAutoFireToggle(bool value)
    {
        // Stores 1 or 0, the values LoadAutoFire maps back onto the toggle.
        switch (value)
        {
            case true:
                if (value)
                {
                    PlayerPrefs.SetInt("AutoFireToggleKey", 1);
                }

                break;

            default:
                PlayerPrefs.SetInt("AutoFireToggleKey", 0);
                break;
        }
    }
   


    //Audio Game
    public void AudioGame(float value)
    {
        // Volume comes from the slider after assignment and is clamped by it, while PlayerPrefs
        // stores the raw value passed in, so the two can differ for an out-of-range value.
        audioGame_Slider.value = value;
        AudioListener.volume = audioGame_Slider.value;
        PlayerPrefs.SetFloat("AudioGameKey", value);
    }




    //change language
    public void ChangeLanguage(int value)
    {
        PlayerPrefs.SetInt("LanguageSettingKey", value);
        // Reading the key back right after writing it yields value itself; indices other than 0
        // and 1 are stored but keep languageType unchanged before the text refresh.
        switch (PlayerPrefs.GetInt("LanguageSettingKey"))
        {
            case 0:
                languageType = LanguageType.FA;
                break;


            case 1:
                languageType = LanguageType.EN;
                break;
        }


        LoadTextLanguage();

    }



    //change map active toggle
    public void ChangeMapActiveToggle(bool value)
    {
        // Same 1/0 encoding that LoadMapActiveToggle reads.
        switch (value)
        {
            case true:
                if (value)
                {
                    PlayerPrefs.SetInt("MapActiveToggleKey", 1);
                }

                break;

            default:
                PlayerPrefs.SetInt("MapActiveToggleKey", 0);
                break;
        }
    }



    //change vibration toggle
    public void ChangeVibrationToggle(bool value)
    {
        // Same 1/0 encoding that LoadVibrationToggle reads.
        switch (value)
        {
            case true:
                if (value)
                {
                    PlayerPrefs.SetInt("VibrationToggleKey", 1);
                }

                break;

            default:
                PlayerPrefs.SetInt("VibrationToggleKey", 0);
                break;
        }
    }




    /// <summary>
    /// Hides the other language's group before showing the chosen one, so an object listed in both
    /// arrays ends up active.
    /// </summary>
    private void LoadTextLanguage()
    {
        switch (languageType)
        {
            case LanguageType.FA:
                
                foreach (GameObject _go in allENText_Obj)
                {
                    _go.SetActive(false);
                }
                
                foreach(GameObject _go in allFAText_Obj)
                {
                    _go.SetActive(true);
                }
                break;

            case LanguageType.EN:

                foreach (GameObject _go in allFAText_Obj)
                {
                    _go.SetActive(false);
                }

                foreach (GameObject _go in allENText_Obj)
                {
                    _go.SetActive(true);
                }
                break;
        }


        // When set, activePlayer_Obj must carry SettingOptionsLanguageCharacter, which reads
        // languageType from MenuManager's settingScript rather than from this component directly.
        if(menuManager != null)
        {
            menuManager.activePlayer_Obj.GetComponent<SettingOptionsLanguageCharacter>().LoadLanguageMainMenuCharacter();

        }
    }

}



/// <summary>
/// Inspector-edited reset values read by ResetSettings_Button; the dropdown fields hold option
/// indices, with fps 0 for 30 and 1 for 60, and language 0 for FA and 1 for EN.
/// </summary>
[System.Serializable]
public class DefaultSettingValueClass
{
    [Header("Graphic Category")]
    public int graphicDropdown;
    public int fpsDropdown;
    public bool shadowToggle;

    [Header("Control Category")]
    public float normalSensitivityY;
    public float normalSensitivityX;
    public float zoomSensitivityY;
    public float zoomSensitivityX;


    [Header("Audio Category")]
    public float audioGameSlider;


    [Header("General Category")]
    public int language_Dropdown;
    public bool mapActiveToggle;
    public bool vibrationToggle;

}

/*
 * Applies saved settings to the game scene: minimap, language text, auto-fire and shadows once at
 * Start, and camera sensitivity every frame. Start reaches the spawned player through
 * GameController, relying on GameController.Awake having run, since Unity calls Awake on active
 * scene objects before any Start. Unset integer keys read 0, which selects no shadows, no minimap,
 * FA text and no auto-fire. An unfinished tutorial then forces the minimap off and auto-fire on.
 */
using UnityEngine;
using Cinemachine;

public class LoadSettingsDataInGameScene : MonoBehaviour
{
    private CharacterAutoFire characterAutoFire;
    public CinemachineFreeLook cmFreeLook;
    public CharacterStatus characterStatus;
    public Light directionalLight;
    private GameController gameController;

    public enum LanguageType {FA,EN}

    [Header("General Category")]
    public LanguageType languageType;
    public GameObject miniMap_Obj;
    public GameObject[] allFAText_Obj, allENText_Obj;

    #region Start + Update
    void Start()
    {
        gameController = GameObject.FindWithTag("GameController").GetComponent<GameController>();
        // Throws if GameController has not yet spawned player_Obj or the player lacks
        // CharacterAutoFire.
        characterAutoFire = gameController.player_Obj.GetComponent<CharacterAutoFire>();
        LoadMap();
        LoadLanguageSettings();
        LoadAutoFire();
        LoadShadow();
    }

    private void Update()
    {
        LoadSensitivity();
    }
    #endregion

    private void LoadShadow()
    {
        // Values other than 0 and 1 match no case and leave the light's shadow setting as
        // authored.
        switch (PlayerPrefs.GetInt("ShadowToggleKey"))
        {
            case 1:
                directionalLight.shadows = LightShadows.Soft;
                break;
            case 0:
                directionalLight.shadows = LightShadows.None;
                break;
 
        }
    }

    private void LoadMap()
    {
      switch (PlayerPrefs.GetInt("MapActiveToggleKey"))
        {
            //ON
            case 1:
                miniMap_Obj.SetActive(true);
                break;
            //Off
            case 0:
                miniMap_Obj.SetActive(false);
                break;
        }

        // Checked after the toggle so it overrides it: during the tutorial the minimap stays
        // hidden whatever the saved toggle says.
        if(PlayerPrefs.GetInt("TutorialModCompleteKey") == 0)
            miniMap_Obj.SetActive(false);
    }

    private void LoadLanguageSettings()
    {
        // Any value other than 0 or 1 keeps the Inspector languageType, and LoadTextLanguage still
        // applies that value.
        switch(PlayerPrefs.GetInt("LanguageSettingKey"))
        {
            //FA
            case 0:
                languageType = LanguageType.FA;
                print("FA");
            break;

            //EN
            case 1:
                languageType = LanguageType.EN;
                print("EN");
            break;
        }
        LoadTextLanguage();
    }

    private void LoadTextLanguage()
    {
        switch(languageType)
        {
            //FA
            case LanguageType.FA:
                // Disables the other language first, then enables this one, so exactly one set is
                // visible.
                foreach(var v in allENText_Obj)
                {
                    v.SetActive(false);
                }
                foreach(var v in allFAText_Obj)
                {
                    v.SetActive(true);
                }

            break;
            
            //EN
            case LanguageType.EN:
                 foreach(var v in allFAText_Obj)
                {
                    v.SetActive(false);
                }
                foreach(var v in allENText_Obj)
                {
                    v.SetActive(true);
                }
            break;
        }
    }

    private void LoadSensitivity()
    {
        //Zoom
        if(characterStatus.isAiming)
        {
           // Read every frame, so entering or leaving aim switches speed at once. An unset key
           // reads 0.0, which gives that axis a max speed of zero.
           cmFreeLook.m_YAxis.m_MaxSpeed = PlayerPrefs.GetFloat("ZoomSensitivityYKey");
           cmFreeLook.m_XAxis.m_MaxSpeed = PlayerPrefs.GetFloat("ZoomSensitivityXKey");    
        }
        //Normal
        else
        {
           cmFreeLook.m_YAxis.m_MaxSpeed = PlayerPrefs.GetFloat("NormalSensitivityYKey");
           cmFreeLook.m_XAxis.m_MaxSpeed = PlayerPrefs.GetFloat("NormalSensitivityXKey");
       }
    }

    private void LoadAutoFire()
    {
        switch(PlayerPrefs.GetInt("AutoFireToggleKey"))
        {
            case 1:
                characterAutoFire.autoFire = true;
            break;
            
            case 0:
                characterAutoFire.autoFire = false;
            break;
        }
        
        // Overrides the toggle: auto-fire is always on while the tutorial is unfinished, including
        // when the key was never saved.
        if(PlayerPrefs.GetInt("TutorialModCompleteKey") == 0)
                    characterAutoFire.autoFire = true;

    }
    
}

/*
 * Drives the main-menu screen. Button handlers turn panels on and off, record the open screen in
 * menuStatusType, and play the "OpenUI" clip on hudAnim after each switch.
 * FindPlayerActiveFunction reads whatever characterID SaveAndLoadManager holds at that moment. It
 * sets the idle animation for that character and gives the player's RotateCharacter and
 * RefrenceToParentGuns components to StoreItemManager. Opening the store swaps the Cinemachine
 * camera objects and sets a flag that Update uses to ease the player model back to a fixed facing,
 * one frame at a time. Starting the game sets LoadingManager.indexScene and then loads the
 * loading-screen scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Cinemachine;

public class MenuManager : MonoBehaviour
{

    public enum ActivePlayerType
    {
        MaleCharacter,
        FemaleCharacter
    }
    public ActivePlayerType activePlayerType;

    public enum MenuStatusType
    {
        MainMenu,
        Store,
        Customizing,
        Setting,
        AboutWe,
        Setting_Graphic,
        Setting_Control,
        Setting_Audio,
        Setting_General
    }
    public MenuStatusType menuStatusType;

    [Header("References")]
    public StoreItemManager storeItemManager;
    public SaveAndLoadManager saveAndLoadManager;
    public Setting settingScript;
    public GameObject cMViewStore_Obj;
    public GameObject cMNormal_Obj;
    public GameObject activePlayer_Obj;
    public GameObject categoryBtn_Obj;
    public Text counterWave_Text;
    public Animation hudAnim;
    public Animation comingSoonMessageAnim;
    Animator _animator;

    [Header("Menu")]
    public GameObject mainMenu_Obj;
    public GameObject returnButton_Obj;
    public GameObject bugReportMenu_Obj;
    public GameObject aboutWe_Obj;
    /// <summary>
    /// OpenStore_Button sets this flag, and ResetPlayerRotation clears it once the model reaches
    /// the target facing.
    /// </summary>
    public bool isResetRotatePlayer;
    public float playerRotateSmooth = 5f;
    public string bugReportURL;

    [Header("Setting")]
    public GameObject settingPanel_Obj;
    public GameObject graphicCategory_Obj, controlCategory_Obj, 
        audioCategory_Obj, generalCategory_Obj;

    [Header("Arrows Button")]
    public GameObject rightArrowBtn_Obj;
    public GameObject leftArrowBtn_Obj;

    [HideInInspector]
    public int indexCharacter;

    private void Awake()
    {
        // PlayerPrefs.GetInt returns 0 when "WaveKey" is missing, so a fresh install shows 0.
        counterWave_Text.text = PlayerPrefs.GetInt("WaveKey").ToString();
    }

    void Update()
    {
        // This runs every frame but does nothing until isResetRotatePlayer is true.
        ResetPlayerRotation();
    }

    public void FindPlayerActiveFunction()
    {
        // Only IDs 1 and 2 are handled. Any other ID leaves activePlayerType and indexCharacter
        // unchanged, so the animator gets the previous indexCharacter, which is 0 if it was never
        // set.
        if (saveAndLoadManager.characterID == 1)
        {
            activePlayerType = ActivePlayerType.MaleCharacter;
            indexCharacter = 1;
        }
        else if (saveAndLoadManager.characterID == 2)
        {
            activePlayerType = ActivePlayerType.FemaleCharacter;
            indexCharacter = 2;
        }

        _animator = activePlayer_Obj.GetComponent<Animator>();
        // The "CharacterIdle" parameter gets 1 or 2, matching the character ID.
        _animator.SetInteger("CharacterIdle", indexCharacter);

        // These references come from whichever object activePlayer_Obj points to now, so this must
        // run again if that object is replaced.
        storeItemManager.rotateCharacter = activePlayer_Obj.GetComponent<RotateCharacter>();
        storeItemManager.refrenceToParentGuns = activePlayer_Obj.GetComponent<RefrenceToParentGuns>();
    }

    public void StartGame_Button()
    {
        // The scene index is kept in a static field, so it is still set after "LoadingScreen" has
        // loaded.
        LoadingManager.indexScene = 2;
        SceneManager.LoadScene("LoadingScreen");
    }

    public void OpenStore_Button()
    {
        menuStatusType = MenuStatusType.Store;

        isResetRotatePlayer = true;
        mainMenu_Obj.SetActive(false);
        // Turning off the normal virtual camera and turning on the store one makes Cinemachine
        // switch to the store view.
        cMNormal_Obj.SetActive(false);
        cMViewStore_Obj.SetActive(true);
        returnButton_Obj.SetActive(true);
        storeItemManager.enbleAllCategoryButton();

        OpenUiAnimation();
    }

    public void Setting_Btn()
    {
        mainMenu_Obj.SetActive(false);
        settingPanel_Obj.SetActive(true);
        returnButton_Obj.SetActive(true);

        menuStatusType = MenuStatusType.Setting;

        OpenUiAnimation();
    }

    public void GraphicCategory_Btn()
    {
        // Each category button hides the settings panel and shows one category, and menuStatusType
        // records which one is open.
        settingPanel_Obj.SetActive(false);
        graphicCategory_Obj.SetActive(true);
        menuStatusType = MenuStatusType.Setting_Graphic;

        OpenUiAnimation();
    }

    public void ControlCategory_Btn()
    {
        settingPanel_Obj.SetActive(false);
        controlCategory_Obj.SetActive(true);
        menuStatusType = MenuStatusType.Setting_Control;

        OpenUiAnimation();
    }

    public void AudioCategory_Btn()
    {
        settingPanel_Obj.SetActive(false);
        audioCategory_Obj.SetActive(true);
        menuStatusType = MenuStatusType.Setting_Audio;

        OpenUiAnimation();
    }

    public void GeneralCategory_Btn()
    {
        settingPanel_Obj.SetActive(false);
        generalCategory_Obj.SetActive(true);
        menuStatusType = MenuStatusType.Setting_General;

        OpenUiAnimation();
    }

    /// <summary>
    /// Unlike the other panels, this one changes neither menuStatusType nor the return button.
    /// BugReport_NoBtn closes it.
    /// </summary>
    public void BugReport_Btn()
    {
        bugReportMenu_Obj.SetActive(true);
        mainMenu_Obj.SetActive(false);

        OpenUiAnimation();
    }

    public void AboutWe_Button()
    {
        menuStatusType = MenuStatusType.AboutWe;

        mainMenu_Obj.SetActive(false);
        aboutWe_Obj.SetActive(true);
        returnButton_Obj.SetActive(true);

        OpenUiAnimation();
    }

    public void ComingSoonMessageFunction()
    {
        comingSoonMessageAnim.Play("ComingSoonMessage");
    }

    #region BugReport Btns

    public void BugReport_YesBtn()
    {
        // The bug-report panel stays open after the URL is handed to the system.
        Application.OpenURL(bugReportURL);
    }

    public void BugReport_NoBtn()
    {
        mainMenu_Obj.SetActive(true);
        bugReportMenu_Obj.SetActive(false);

        OpenUiAnimation();
    }

    #endregion

    void ResetPlayerRotation()
    {
        if (isResetRotatePlayer)
        {
            Quaternion localRot = Quaternion.Euler(0f, 162f, 0f);
            // Slerp moves a fraction t = playerRotateSmooth * deltaTime of the remaining turn each
            // frame. At 5 and 60 fps, t is about 0.083, so roughly 8% of what is left. Slerp
            // clamps t at 1, so a frame longer than 0.2 s snaps the model straight to the target.
            activePlayer_Obj.transform.localRotation = Quaternion.Slerp(activePlayer_Obj.transform.localRotation, localRot, playerRotateSmooth * Time.deltaTime);
            // Unity's Quaternion equality uses a tolerance, so the flag clears once the rotation
            // is close enough to the target, without needing an exact match.
            if (activePlayer_Obj.transform.localRotation == localRot)
            {
                isResetRotatePlayer = false;
            }
        }
    }

    public void OpenUiAnimation()
    {
        hudAnim.Play("OpenUI");
    }

}

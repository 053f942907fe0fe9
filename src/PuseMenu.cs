/*
 * Opens a pause screen on the Escape key on Android, where it maps to the Back button, and resumes
 * from a button. Pausing is allowed only while tutorialModManager's pause flag is set, and Start
 * turns that flag on once the tutorial is complete. Pausing hides the listed HUD objects, closes
 * the inventory, shows the saved gold and sets Time.timeScale to 0; Resume_Btn re-enables the HUD
 * and restores 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class PuseMenu : MonoBehaviour
{
    [Header("Reference")]
    public TutorialModManager tutorialModManager;
    private HUD hudScript;
    public GameObject pauseMenuParent_Obj;
    public GameObject[] allGameObjectHUD;
    public Text allGold_Text;

    #region Start + Update
    private void Start()
    {
        hudScript = GetComponent<HUD>();
        if(PlayerPrefs.GetInt("TutorialModCompleteKey") == 1)
            tutorialModManager.pauseMenuClass.isPauseMenuActive = true;

    }

    private void Update()
    {
        PauseMenu_Btn();
    }
    #endregion

    #region Pause+ Active + DeActive Button
    public void PauseMenu_Btn()
    {
        if (!tutorialModManager.pauseMenuClass.isPauseMenuActive)
            return;

        // On other platforms this method never opens the menu.
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)) 
        {
            foreach (var v in allGameObjectHUD) 
            {
                v.SetActive(false);
            }

            // Clearing the flag makes HUD.Update run the close path; at timeScale 0 deltaTime is
            // 0, so the background ease stalls until resume.
            hudScript.isCheckOpenInventory = false;
            pauseMenuParent_Obj.SetActive(true);
            allGold_Text.text = "$" + PlayerPrefs.GetFloat("GoldKey");
            Time.timeScale = 0;
        }
   
    }
    public void Resume_Btn()
    {
        foreach (var v in allGameObjectHUD)
        {
            v.SetActive(true);
        }
        pauseMenuParent_Obj.SetActive(false);
        Time.timeScale = 1;
    }
    #endregion
}

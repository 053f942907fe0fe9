/*
 * Runs the in-game HUD: the inventory panel animation, wave banner timing, low-health flash and
 * scene-change buttons. Update eases the inventory open or closed every frame according to
 * isCheckOpenInventory, which PuseMenu clears when pausing. StartFunction caches the Animation
 * component, so it must be called before LimitHitHealthPanelFunction;
 * GameController.LoadAllItemsFunction calls it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class HUD : MonoBehaviour
{
    [Header("Refrence")]
    public GameController gameController;
    public GameObject gameOverText_Obj, limitLowHealthPanel_Obj;
    public Animation waveAnimation;
 
    public Text currentAmmo_Text, totalAmmo_Text;
    public GameObject addScoreText_Obj;
    public Image currentHealth_Image, hitRang_Image, currentStamina_Image;
    public GameObject[] allHud_Obj;

    [Header("Wave HUD")]
    public CanvasGroup waveHUDParent_canvasGroup;
    public float smoothAlpha = 5;
    public float activeWaveHudTimer = 3f;
    public bool isCheckActiveWaveHud;

    [Header("Inventory")]
    public CharacterInvectory characterInvectory;
    public GameObject ammoPanel_Obj;
    public GameObject[] selectedWeapon_Obj;
    public Image[] allWeaponInventory, selectedWeapon_Image, line_Image;
    public Image BackgroundInventory, activeWeapon_Image, activeWeapon_ButtonImage;
    public float openSmooth = 1;
    public bool isCheckOpenInventory;
    [HideInInspector]
    public AudioSource _audioSource;
    private Animation _animation;

    #region Start + Update
    public void StartFunction() 
    {
        _animation = GetComponent<Animation>();
        characterInvectory = GameObject.FindWithTag("Player").GetComponent<CharacterInvectory>();
        _audioSource = GetComponent<AudioSource>();


    }
   private void Update()
    {
        InventoryFunction();
    }
    #endregion

    #region Inventory
    private void InventoryFunction()
    {
        if (isCheckOpenInventory)
        {
            OpenInventory();
        }
        else
        {
            CloseInventory();
        }
    }

    private void OpenInventory()
    {
        // Lerp by openSmooth * deltaTime approaches 1 exponentially. With openSmooth 1 at 60 fps,
        // each frame closes about 1/60 of the remaining gap, so fill never lands exactly on 1.
        BackgroundInventory.fillAmount = Mathf.Lerp(BackgroundInventory.fillAmount, 1, openSmooth * Time.deltaTime);
        foreach (var v in line_Image)
        {
            v.fillAmount = Mathf.Lerp(v.fillAmount, 1, openSmooth * Time.deltaTime);
        }
        foreach (var v in selectedWeapon_Image)
        {
            v.fillAmount = Mathf.Lerp(v.fillAmount, 1, openSmooth * Time.deltaTime);
        }
        foreach (var v in selectedWeapon_Obj)
        {
            v.SetActive(true);
        }

        // Copied on every open frame, so the shown active weapon tracks the button sprite.
        activeWeapon_Image.sprite = activeWeapon_ButtonImage.sprite;
        if(gameController.playerType == GameController.PlayerType.FemaleCharacter) 
        {
            // Runs after the loop above has re-enabled every slot, so slot 1 is hidden again on
            // every open frame.
            DisableSelectedPistalGunsButton();
        }
    }

    private void CloseInventory()
    {
        // Only the background eases closed; lines and slot images snap to 0 and the slot objects
        // hide at once.
        BackgroundInventory.fillAmount = Mathf.Lerp(BackgroundInventory.fillAmount, 0, openSmooth * Time.deltaTime);

        foreach (var v in line_Image)
        {
            v.fillAmount = 0;
        }
        foreach (var v in selectedWeapon_Image)
        {
            v.fillAmount = 0;
        }
        foreach (var v in selectedWeapon_Obj)
        {
            v.SetActive(false);
        }
        activeWeapon_Image.sprite = activeWeapon_ButtonImage.sprite;

    }

    #endregion

    public IEnumerator WaveHudIEFunction() 
    {
        // WaitForSeconds uses scaled time. With a 3 s timer the banner enables at 3 s and disables
        // at 6 s, and a pause at timeScale 0 holds it.
        yield return new WaitForSeconds(activeWaveHudTimer);
        waveAnimation.Play("EnableWave");
        yield return new WaitForSeconds(activeWaveHudTimer);
        waveAnimation.Play("DisableWave");
 
    }

    public void LimitHitHealthPanelFunction() 
    {
        // Skips starting while a clip is playing, so repeated hits do not restart the flash.
        if(!_animation.isPlaying)
        {
            _animation.Play();
        }

    }

    public void CheckForDisableAllHud() 
    {
        foreach(var v in allHud_Obj)
        {
            v.SetActive(false);
        }
    }

    private void DisableSelectedPistalGunsButton() 
    {
        selectedWeapon_Obj[1].SetActive(false);
    }

    #region MainMenu + RestartGame Button
    public void RestartGame_Btn() 
    {
        // Loads build index 2 directly; GameController.Awake in the new scene resets the time
        // scale.
        SceneManager.LoadScene(2);
    }

    public void GetMainMenu_Btn()
    {
        // The static field keeps its value across the load, so code in scene 0 can read 1 from it.
        LoadingManager.indexScene = 1;
        SceneManager.LoadScene(0);
    }

    #endregion
}

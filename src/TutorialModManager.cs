/*
 * Runs a timed, linear tutorial in which each step coroutine starts the next. A step waits
 * timerForBegin, shows its description in the loaded language and enables its UI. After
 * timerForEnd it closes the description, sets its end flag and chains on. The aim and guard steps
 * instead spawn an enemy and stay open until Update, polling every frame, sees that enemy dead.
 * The last step saves a PlayerPrefs key and swaps the tutorial objects for the wave manager
 * object, and the serializable classes below hold each step's texts, timings and references.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialModManager : MonoBehaviour
{
    [Header("Reference")]
    public LoadSettingsDataInGameScene loadSettingScript;
    public Animation tutorialHUDAnim;
    public Text description_Text;
    public GameObject tutorialModHUD_Obj;

    [Header("Buttons")]
    public GameObject pauseButton_Obj;

    /// <summary>
    /// Each flag is set true once, in the order listed. Only endTouchRightSideScreenForMoveCamera,
    /// endAimToEnemy, endShowAmmoHUD and endGuard are read in this class, to gate the two enemy
    /// checks in Update.
    /// </summary>
    [Header("Tutorial Mod Mission")]
    public bool endTouchRightSideScreenForMoveCamera;
    public bool endAimToEnemy;
    public bool endReloadWeapon;
    public bool endShowAmmoHUD;
    public bool endGuard;
    public bool endHealthBarHUD;
    public bool endInventory;
    public bool endJump;
    public bool endAttackButton;
    public bool endJoystickMovement;
    public bool endDashButton;
    public bool endMiniMap;
    public bool endPauseMenu;
    public bool endTutorialMod;

    /// <summary>
    /// One data object per step, edited in the inspector; their timer defaults of 2 and 6 seconds
    /// are overridden by any serialized values.
    /// </summary>
    [Header("Class")]
    public TouchRightSideScreenForMoveCamera touchRightSideScreenForMoveCamera;
    public AimToEnemy aimToEnemy;
    public ReloadWeapon reloadWeapon;
    public ShowAmmoHUD showAmmoHUD;
    public Guard guard;
    public HealthBarHUD healthBarHud;
    public InventoryButton inventoryButton;
    public JumpButton jumpButton;
    public AttackButtonClass attackButtonClass;
    public JoystickMovment joystickMovment;
    public DashButtonClass dashButtonClass;
    public MiniMapClass miniMapClass;
    public PauseMenuClass pauseMenuClass;
    public EndTutorialModClass endTutorialModClass;

    void Start()
    {
        // The HUD is shown at once, but the first description only appears after the first step's
        // timerForBegin.
        tutorialModHUD_Obj.SetActive(true);
        StartCoroutine(BeginTouchRightSideScreenCameraFunction());
    }

    void Update()
    {
        // Both checks run every frame for the whole tutorial, but each returns immediately until
        // its spawn step has run and again after it has fired once.
        EnemyIsAlive();
        EnemyRifleIsAlive();
    }

    //Touch Right Side Screen For Camera...........................................................
    #region Touch Right Side Screen For Camera
    IEnumerator BeginTouchRightSideScreenCameraFunction()
    {
        // With the defaults, the first description opens 2 s after Start and closes at 8 s; the
        // aim step then waits its own 2 s, so the enemy appears at 10 s.
        yield return new WaitForSeconds(touchRightSideScreenForMoveCamera.timerForBegin);
        // Only FA and EN have cases; a language value matching neither leaves description_Text
        // unchanged, while the open animation below still plays.
        switch (loadSettingScript.languageType)
        {
            case LoadSettingsDataInGameScene.LanguageType.FA:
                description_Text.text = touchRightSideScreenForMoveCamera.description_StringFA;
                // The FA string is set before TranslateToFAFunction is called on the text object's
                // ConvertUIText; the EN string is shown as stored.
                description_Text.gameObject.GetComponent<ConvertUIText>().TranslateToFAFunction();
                break;

            case LoadSettingsDataInGameScene.LanguageType.EN:
                description_Text.text = touchRightSideScreenForMoveCamera.description_StringEN;
                break;
        }

        tutorialHUDAnim.Play("OpenTutorialModDescription");
        // The right trackpad is enabled and left on after this step, while the touch panel is
        // hidden again when the description closes.
        touchRightSideScreenForMoveCamera.trackPadRight_Obj.SetActive(true);
        touchRightSideScreenForMoveCamera.touchRightSideScreenPanel_Obj.SetActive(true);

        yield return new WaitForSeconds(touchRightSideScreenForMoveCamera.timerForEnd);
        tutorialHUDAnim.Play("CloseTutorialModDescription");
        touchRightSideScreenForMoveCamera.touchRightSideScreenPanel_Obj.SetActive(false);
        // Chaining from the end of each coroutine keeps the steps strictly sequential; no two step
        // coroutines run at the same time.
        StartCoroutine(BeginAimToEnemyFunction());
    }
    #endregion

    //Strong Enemy...........................................................
    #region Strong Enemy
    IEnumerator BeginAimToEnemyFunction()
    {
        yield return new WaitForSeconds(aimToEnemy.timerForBegin);
        // The clone replaces enemy_Obj, so from here on the field points at the spawned enemy
        // rather than the assigned original, and EnemyIsAlive reads the clone's AIHealthEnemy.
        aimToEnemy.enemy_Obj = Instantiate(aimToEnemy.enemy_Obj, aimToEnemy.spawnPos.position, aimToEnemy.spawnPos.rotation);
        aimToEnemy.enemy_Obj.GetComponent<AIHealthEnemy>().spawnParticle_Obj.GetComponent<ParticleSystem>().Play();
        // The clone's sword controller is disabled and its attackDelay raised to 9999 before the
        // player is asked to aim at it.
        aimToEnemy.enemy_Obj.GetComponent<AIEnemySwordController>().enabled = false;
        aimToEnemy.enemy_Obj.GetComponent<AIAttackEnemySword>().attackDelay = 9999;
        // This flag is set only after enemy_Obj holds the clone, and EnemyIsAlive tests it first,
        // so isDead is never polled before the spawn.
        endTouchRightSideScreenForMoveCamera = true;

        switch (loadSettingScript.languageType)
        {
            case LoadSettingsDataInGameScene.LanguageType.FA:
                description_Text.text = aimToEnemy.description_StringFA;
                description_Text.gameObject.GetComponent<ConvertUIText>().TranslateToFAFunction();
                break;

            case LoadSettingsDataInGameScene.LanguageType.EN:
                description_Text.text = aimToEnemy.description_StringEN;
                break;
        }
        tutorialHUDAnim.Play("OpenTutorialModDescription");
        // Unlike the timed steps, this coroutine ends with the description still open; closing it
        // and moving on to reloading happen in EnemyIsAlive once the clone dies.
        aimToEnemy.zoomButton_Obj.SetActive(true);
    }
    #endregion

    //Check Enemy Is Alive...........................................................
    #region Check Enemy Is Alive
    void EnemyIsAlive()
    {
        // Once endAimToEnemy is set the check stops, so the close animation and
        // BeginReloadFunction each run only once.
        if (endAimToEnemy)
        {
            return;
        }

        // Both conditions must hold: the clone exists (flag set) and its AIHealthEnemy reports
        // isDead.
        if (endTouchRightSideScreenForMoveCamera && aimToEnemy.enemy_Obj.GetComponent<AIHealthEnemy>().isDead)
        {
            tutorialHUDAnim.Play("CloseTutorialModDescription");
            StartCoroutine(BeginReloadFunction());
            // The flag is set in the same frame the reload coroutine starts, so the next Update
            // returns early instead of starting a second one.
            endAimToEnemy = true;
        }
    }
    #endregion

    //Reload Weapon...............................................................
    #region Reload Weapon
    IEnumerator BeginReloadFunction()
    {
        yield return new WaitForSeconds(reloadWeapon.timerForBegin);
        switch (loadSettingScript.languageType)
        {
            case LoadSettingsDataInGameScene.LanguageType.FA:
                description_Text.text = reloadWeapon.description_StringFA;
                description_Text.gameObject.GetComponent<ConvertUIText>().TranslateToFAFunction();
                break;

            case LoadSettingsDataInGameScene.LanguageType.EN:
                description_Text.text = reloadWeapon.description_StringEN;
                break;
        }

        tutorialHUDAnim.Play("OpenTutorialModDescription");
        // The reload button stays enabled after this step; only the description closes.
        reloadWeapon.reloadButton_Obj.SetActive(true);

        yield return new WaitForSeconds(reloadWeapon.timerForEnd);
        tutorialHUDAnim.Play("CloseTutorialModDescription");
        // endReloadWeapon becomes true timerForEnd seconds after the reload button appears.
        endReloadWeapon = true;
        StartCoroutine(BeginShowAmmoHUDFunction());
    }
    #endregion

    //Show Ammo HUD...............................................................
    #region Show Ammo HUD
    IEnumerator BeginShowAmmoHUDFunction()
    {
        yield return new WaitForSeconds(showAmmoHUD.timerForBegin);
        switch (loadSettingScript.languageType)
        {
            case LoadSettingsDataInGameScene.LanguageType.FA:
                description_Text.text = showAmmoHUD.description_StringFA;
                description_Text.gameObject.GetComponent<ConvertUIText>().TranslateToFAFunction();
                break;

            case LoadSettingsDataInGameScene.LanguageType.EN:
                description_Text.text = showAmmoHUD.description_StringEN;
                break;
        }

        tutorialHUDAnim.Play("OpenTutorialModDescription");
        showAmmoHUD.ammoHUD_Obj.SetActive(true);

        yield return new WaitForSeconds(showAmmoHUD.timerForEnd);
        tutorialHUDAnim.Play("CloseTutorialModDescription");
        // endShowAmmoHUD is not set here but after the guard enemy spawns, because
        // EnemyRifleIsAlive relies on it to know guard.enemy_Obj already holds the clone.
        StartCoroutine(BeginGuardFunction());
    }
    #endregion

    //Guard...........................................................
    #region Guard
    IEnumerator BeginGuardFunction()
    {
        yield return new WaitForSeconds(guard.timerForBegin);
        // As in the aim step, the spawned clone replaces guard.enemy_Obj and its spawn particle is
        // played.
        guard.enemy_Obj = Instantiate(guard.enemy_Obj, guard.spawnPos.position, guard.spawnPos.rotation);
        guard.enemy_Obj.GetComponent<AIHealthEnemy>().spawnParticle_Obj.GetComponent<ParticleSystem>().Play();
        // powerHit is zeroed on the Bullet of the clone's first child, so the clone needs at least
        // one child carrying a Bullet component.
        guard.enemy_Obj.transform.GetChild(0).GetComponent<Bullet>().powerHit = 0;
        // Setting this after the spawn lets EnemyRifleIsAlive start polling the clone's isDead
        // from the next frame.
        endShowAmmoHUD = true;
        switch (loadSettingScript.languageType)
        {
            case LoadSettingsDataInGameScene.LanguageType.FA:
                description_Text.text = guard.description_StringFA;
                description_Text.gameObject.GetComponent<ConvertUIText>().TranslateToFAFunction();
                break;

            case LoadSettingsDataInGameScene.LanguageType.EN:
                description_Text.text = guard.description_StringEN;
                break;
        }

        tutorialHUDAnim.Play("OpenTutorialModDescription");
        // Like the aim step, this one has no timerForEnd; EnemyRifleIsAlive closes the description
        // when the clone dies.
        guard.guardButton_Obj.SetActive(true);
    }
    #endregion

    //Check Rifle Enemy Is Alive...........................................................
    #region Check Rifle Enemy Is Alive
    void EnemyRifleIsAlive()
    {
        // After endGuard is set, the health bar coroutine cannot be started a second time.
        if (endGuard)
        {
            return;
        }

        // Mirrors EnemyIsAlive, but is gated by endShowAmmoHUD and reads the guard clone's health.
        if (endShowAmmoHUD && guard.enemy_Obj.GetComponent<AIHealthEnemy>().isDead)
        {
            tutorialHUDAnim.Play("CloseTutorialModDescription");
            StartCoroutine(BeginHealthBarFunction());
            endGuard = true;
        }
    }
    #endregion

    //Health Bar...................................................
    #region Health Bar
    IEnumerator BeginHealthBarFunction()
    {
        yield return new WaitForSeconds(healthBarHud.timerForBegin);
        switch (loadSettingScript.languageType)
        {
            case LoadSettingsDataInGameScene.LanguageType.FA:
                description_Text.text = healthBarHud.description_StringFA;
                description_Text.gameObject.GetComponent<ConvertUIText>().TranslateToFAFunction();
                break;

            case LoadSettingsDataInGameScene.LanguageType.EN:
                description_Text.text = healthBarHud.description_StringEN;
                break;
        }

        tutorialHUDAnim.Play("OpenTutorialModDescription");
        // From here on the steps are purely timed: each enables its UI, waits timerForEnd, closes
        // and chains, without checking any player action.
        healthBarHud.healthBarHUD_Obj.SetActive(true);

        yield return new WaitForSeconds(healthBarHud.timerForEnd);
        tutorialHUDAnim.Play("CloseTutorialModDescription");
        endHealthBarHUD = true;
        StartCoroutine(BeginInventoryFunction());
    }
    #endregion

    //Inventory........................................
    #region Inventory
    IEnumerator BeginInventoryFunction()
    {
        yield return new WaitForSeconds(inventoryButton.timerForBegin);
        switch (loadSettingScript.languageType)
        {
            case LoadSettingsDataInGameScene.LanguageType.FA:
                description_Text.text = inventoryButton.description_StringFA;
                description_Text.gameObject.GetComponent<ConvertUIText>().TranslateToFAFunction();
                break;

            case LoadSettingsDataInGameScene.LanguageType.EN:
                description_Text.text = inventoryButton.description_StringEN;
                break;
        }

        tutorialHUDAnim.Play("OpenTutorialModDescription");
        // The inventory button stays enabled once shown; only the description is closed.
        inventoryButton.openInventoryButton_Obj.SetActive(true);

        yield return new WaitForSeconds(inventoryButton.timerForEnd);
        tutorialHUDAnim.Play("CloseTutorialModDescription");
        endInventory = true;
        StartCoroutine(BeginJumpFunction());
    }
    #endregion

    //Jump................................................
    #region Jump
    IEnumerator BeginJumpFunction()
    {
        yield return new WaitForSeconds(jumpButton.timerForBegin);
        switch (loadSettingScript.languageType)
        {
            case LoadSettingsDataInGameScene.LanguageType.FA:
                description_Text.text = jumpButton.description_StringFA;
                description_Text.gameObject.GetComponent<ConvertUIText>().TranslateToFAFunction();
                break;

            case LoadSettingsDataInGameScene.LanguageType.EN:
                description_Text.text = jumpButton.description_StringEN;
                break;
        }

        tutorialHUDAnim.Play("OpenTutorialModDescription");
        // The jump button likewise stays enabled after its step ends.
        jumpButton.jumpButton_Obj.SetActive(true);

        yield return new WaitForSeconds(jumpButton.timerForEnd);
        tutorialHUDAnim.Play("CloseTutorialModDescription");
        endJump = true;
        StartCoroutine(BeginAttackFunction());
    }
    #endregion

    //Attack...................................
    #region Attack
    IEnumerator BeginAttackFunction()
    {
        yield return new WaitForSeconds(attackButtonClass.timerForBegin);
        switch (loadSettingScript.languageType)
        {
            case LoadSettingsDataInGameScene.LanguageType.FA:
                description_Text.text = attackButtonClass.description_StringFA;
                description_Text.gameObject.GetComponent<ConvertUIText>().TranslateToFAFunction();
                break;

            case LoadSettingsDataInGameScene.LanguageType.EN:
                description_Text.text = attackButtonClass.description_StringEN;
                break;
        }

        tutorialHUDAnim.Play("OpenTutorialModDescription");
        // The attack button stays enabled after its step ends.
        attackButtonClass.attackButton_Obj.SetActive(true);

        yield return new WaitForSeconds(attackButtonClass.timerForEnd);
        tutorialHUDAnim.Play("CloseTutorialModDescription");
        endAttackButton = true;
        StartCoroutine(BeginJoystickFunction());
    }
    #endregion

    //Joystick Movment...................................................
    #region Joystick Movment
    IEnumerator BeginJoystickFunction()
    {
        yield return new WaitForSeconds(joystickMovment.timerForBegin);
        switch (loadSettingScript.languageType)
        {
            case LoadSettingsDataInGameScene.LanguageType.FA:
                description_Text.text = joystickMovment.description_StringFA;
                description_Text.gameObject.GetComponent<ConvertUIText>().TranslateToFAFunction();
                break;

            case LoadSettingsDataInGameScene.LanguageType.EN:
                description_Text.text = joystickMovment.description_StringEN;
                break;
        }

        tutorialHUDAnim.Play("OpenTutorialModDescription");
        // The joystick panel is hidden again when the description closes, but joystickMovment_Obj
        // stays active.
        joystickMovment.joystickPanel_Obj.SetActive(true);
        joystickMovment.joystickMovment_Obj.SetActive(true);

        yield return new WaitForSeconds(joystickMovment.timerForEnd);
        tutorialHUDAnim.Play("CloseTutorialModDescription");
        joystickMovment.joystickPanel_Obj.SetActive(false);
        endJoystickMovement = true;
        StartCoroutine(BeginDashFunction());
    }
    #endregion

    //Dash...................................
    #region Dash
    IEnumerator BeginDashFunction()
    {
        yield return new WaitForSeconds(dashButtonClass.timerForBegin);
        switch (loadSettingScript.languageType)
        {
            case LoadSettingsDataInGameScene.LanguageType.FA:
                description_Text.text = dashButtonClass.description_StringFA;
                description_Text.gameObject.GetComponent<ConvertUIText>().TranslateToFAFunction();
                break;

            case LoadSettingsDataInGameScene.LanguageType.EN:
                description_Text.text = dashButtonClass.description_StringEN;
                break;
        }

        tutorialHUDAnim.Play("OpenTutorialModDescription");
        // The dash button stays enabled after its step ends.
        dashButtonClass.dashkButton_Obj.SetActive(true);

        yield return new WaitForSeconds(dashButtonClass.timerForEnd);
        tutorialHUDAnim.Play("CloseTutorialModDescription");
        endDashButton = true;
        StartCoroutine(BeginMiniMapFunction());
    }
    #endregion

    //MiniMap.......................................................
    #region MiniMap
    IEnumerator BeginMiniMapFunction()
    {
        yield return new WaitForSeconds(miniMapClass.timerForBegin);
        switch (loadSettingScript.languageType)
        {
            case LoadSettingsDataInGameScene.LanguageType.FA:
                description_Text.text = miniMapClass.description_StringFA;
                description_Text.gameObject.GetComponent<ConvertUIText>().TranslateToFAFunction();
                break;

            case LoadSettingsDataInGameScene.LanguageType.EN:
                description_Text.text = miniMapClass.description_StringEN;
                break;
        }

        tutorialHUDAnim.Play("OpenTutorialModDescription");
        // The minimap HUD stays enabled after its step ends.
        miniMapClass.miniMapHUD_Obj.SetActive(true);

        yield return new WaitForSeconds(miniMapClass.timerForEnd);
        tutorialHUDAnim.Play("CloseTutorialModDescription");
        endMiniMap = true;
        StartCoroutine(BeginPauseMenuFunction());
    }
    #endregion

    //PauseMenu...............................................................
    #region PauseMenu
    IEnumerator BeginPauseMenuFunction()
    {
        yield return new WaitForSeconds(pauseMenuClass.timerForBegin);
        switch (loadSettingScript.languageType)
        {
            case LoadSettingsDataInGameScene.LanguageType.FA:
                description_Text.text = pauseMenuClass.description_StringFA;
                description_Text.gameObject.GetComponent<ConvertUIText>().TranslateToFAFunction();
                break;

            case LoadSettingsDataInGameScene.LanguageType.EN:
                description_Text.text = pauseMenuClass.description_StringEN;
                break;
        }

        tutorialHUDAnim.Play("OpenTutorialModDescription");
        // This step enables no object; it only sets the public isPauseMenuActive flag on
        // pauseMenuClass.
        pauseMenuClass.isPauseMenuActive = true;

        yield return new WaitForSeconds(pauseMenuClass.timerForEnd);
        tutorialHUDAnim.Play("CloseTutorialModDescription");
        endPauseMenu = true;
        StartCoroutine(BeginEndTutorialModMassageFunction());
    }
    #endregion

    //End Tutorial Mod..................................................
    #region End Tutorial Mod
    IEnumerator BeginEndTutorialModMassageFunction()
    {
        yield return new WaitForSeconds(endTutorialModClass.timerForBegin);
        switch (loadSettingScript.languageType)
        {
            case LoadSettingsDataInGameScene.LanguageType.FA:
                description_Text.text = endTutorialModClass.description_StringFA;
                description_Text.gameObject.GetComponent<ConvertUIText>().TranslateToFAFunction();
                break;

            case LoadSettingsDataInGameScene.LanguageType.EN:
                description_Text.text = endTutorialModClass.description_StringEN;
                break;
        }

        // The closing message enables nothing and is shown for timerForEnd before the save runs.
        tutorialHUDAnim.Play("OpenTutorialModDescription");

        yield return new WaitForSeconds(endTutorialModClass.timerForEnd);
        tutorialHUDAnim.Play("CloseTutorialModDescription");
        endTutorialMod = true;
        // The save coroutine is started only after the final description has closed.
        StartCoroutine(TutorialModDoneSave());
    }

    IEnumerator TutorialModDoneSave()
    {
        // Completion is written under TutorialModCompleteKey before the wait.
        PlayerPrefs.SetInt("TutorialModCompleteKey", 1);
        print("Complete Tutorial Mod");
        // One second after saving, the tutorial HUD is hidden, the tutorialModManager_Obj object
        // is deactivated and the waveManager_Obj object is activated.
        yield return new WaitForSeconds(1);
        tutorialModHUD_Obj.SetActive(false);
        endTutorialModClass.tutorialModManager_Obj.SetActive(false);
        endTutorialModClass.waveManager_Obj.SetActive(true);
    }
    #endregion
}

#region Tutorial Menu
//..............................................................................................................
#region Touch Right Side Screen For Moving Camera
[System.Serializable]
public class TouchRightSideScreenForMoveCamera
{
    /// <summary>
    /// Data for the first step: trackPadRight_Obj is enabled and stays on, while the panel below is
    /// shown for the step and then hidden.
    /// </summary>
    public GameObject trackPadRight_Obj;
    public string description_StringFA;
    public string description_StringEN;

    [Header("Value")]
    public float timerForBegin = 2;
    public float timerForEnd = 6;

    [Header("Reference")]
    public GameObject touchRightSideScreenPanel_Obj;
}
#endregion
//..............................................................................................................
#region Strong Enemy
[System.Serializable]
public class AimToEnemy
{
    /// <summary>
    /// Data for the step that spawns one enemy at spawnPos; it has no timerForEnd because the step
    /// ends when that enemy dies.
    /// </summary>
    public string description_StringFA;
    public string description_StringEN;

    [Header("Value")]
    public float timerForBegin = 2;

    [Header("Reference")]
    public GameObject enemy_Obj;
    GameObject enemyClone_Obj;
    public Transform spawnPos;
    /// <summary>
    /// Enabled when the step's description opens and never disabled by this manager.
    /// </summary>
    public GameObject zoomButton_Obj;
}
#endregion
//..............................................................................................................
#region Reload Weapon
[System.Serializable]
public class ReloadWeapon
{
    /// <summary>
    /// Data for the timed reload step; reloadButton_Obj is enabled when the description opens.
    /// </summary>
    public string description_StringFA;
    public string description_StringEN;

    [Header("Value")]
    public float timerForBegin = 2;
    public float timerForEnd = 6;

    [Header("Reference")]
    public GameObject reloadButton_Obj;
}
#endregion
//..............................................................................................................
#region Show Ammo HUD
[System.Serializable]
public class ShowAmmoHUD
{
    /// <summary>
    /// Data for the timed ammo HUD step; ammoHUD_Obj is enabled when the description opens.
    /// </summary>
    public string description_StringFA;
    public string description_StringEN;

    [Header("Value")]
    public float timerForBegin = 2;
    public float timerForEnd = 6;

    [Header("Reference")]
    public GameObject ammoHUD_Obj;
}
#endregion
//..............................................................................................................
#region Guard Enemy
[System.Serializable]
public class Guard
{
    /// <summary>
    /// Data for the second spawn step, read by BeginGuardFunction and EnemyRifleIsAlive; like
    /// AimToEnemy it has no timerForEnd.
    /// </summary>
    public string description_StringFA;
    public string description_StringEN;

    [Header("Value")]
    public float timerForBegin = 2;

    [Header("Reference")]
    public GameObject enemy_Obj;
    GameObject enemyClone_Obj;
    public Transform spawnPos;
    public GameObject guardButton_Obj;
}
#endregion
//..............................................................................................................
#region Health Bar HUD
[System.Serializable]
public class HealthBarHUD
{
    /// <summary>
    /// Data for the timed health bar step that follows the guard enemy's death.
    /// </summary>
    public string description_StringFA;
    public string description_StringEN;

    [Header("Value")]
    public float timerForBegin = 2;
    public float timerForEnd = 6;

    [Header("Reference")]
    public GameObject healthBarHUD_Obj;
}
#endregion
//..............................................................................................................
#region Inventory Button
[System.Serializable]
public class InventoryButton
{
    /// <summary>
    /// Data for the timed inventory step; openInventoryButton_Obj is the object it enables.
    /// </summary>
    public string description_StringFA;
    public string description_StringEN;

    [Header("Value")]
    public float timerForBegin = 2;
    public float timerForEnd = 6;

    [Header("Reference")]
    public GameObject openInventoryButton_Obj;
}
#endregion
//..............................................................................................................
#region Jump Button
[System.Serializable]
public class JumpButton
{
    /// <summary>
    /// Data for the timed jump step; jumpButton_Obj is the object it enables.
    /// </summary>
    public string description_StringFA;
    public string description_StringEN;

    [Header("Value")]
    public float timerForBegin = 2;
    public float timerForEnd = 6;

    [Header("Reference")]
    public GameObject jumpButton_Obj;
}
#endregion
//..............................................................................................................
#region Attack Button
[System.Serializable]
public class AttackButtonClass
{
    /// <summary>
    /// Data for the timed attack step; attackButton_Obj is the object it enables.
    /// </summary>
    public string description_StringFA;
    public string description_StringEN;

    [Header("Value")]
    public float timerForBegin = 2;
    public float timerForEnd = 6;

    [Header("Reference")]
    public GameObject attackButton_Obj;
}
#endregion
//..............................................................................................................
#region Joystick Movment
[System.Serializable]
public class JoystickMovment
{
    /// <summary>
    /// Data for the timed joystick step, which enables two objects and later hides only one of
    /// them.
    /// </summary>
    public string description_StringFA;
    public string description_StringEN;

    [Header("Value")]
    public float timerForBegin = 2;
    public float timerForEnd = 6;

    [Header("Reference")]
    public GameObject joystickMovment_Obj;
    /// <summary>
    /// Shown only while the joystick description is open.
    /// </summary>
    public GameObject joystickPanel_Obj;
}
#endregion
//..............................................................................................................
#region Dash Button
[System.Serializable]
public class DashButtonClass
{
    /// <summary>
    /// Data for the timed dash step; dashkButton_Obj is the object it enables.
    /// </summary>
    public string description_StringFA;
    public string description_StringEN;

    [Header("Value")]
    public float timerForBegin = 2;
    public float timerForEnd = 6;

    [Header("Reference")]
    public GameObject dashkButton_Obj;
}
#endregion
//..............................................................................................................
#region PauseMenu
[System.Serializable]
public class PauseMenuClass
{
    /// <summary>
    /// Data for the pause menu step, which holds no scene reference.
    /// </summary>
    public string description_StringFA;
    public string description_StringEN;

    [Header("Value")]
    public float timerForBegin = 2;
    public float timerForEnd = 6;
    /// <summary>
    /// Set true when the step's description opens; this manager never clears it.
    /// </summary>
    public bool isPauseMenuActive;
}
#endregion
//..............................................................................................................
#region MiniMap
[System.Serializable]
public class MiniMapClass
{
    /// <summary>
    /// Data for the timed minimap step; miniMapHUD_Obj is the object it enables.
    /// </summary>
    public string description_StringFA;
    public string description_StringEN;

    [Header("Value")]
    public float timerForBegin = 2;
    public float timerForEnd = 6;

    [Header("Reference")]
    public GameObject miniMapHUD_Obj;
}
#endregion
//..............................................................................................................
#region EndTutorialMod
[System.Serializable]
public class EndTutorialModClass
{
    /// <summary>
    /// Data for the closing message and for the handover that follows it.
    /// </summary>
    public string description_StringFA;
    public string description_StringEN;

    [Header("Value")]
    public float timerForBegin = 2;
    public float timerForEnd = 6;

    [Header("Reference")]
    public GameObject waveManager_Obj;
    /// <summary>
    /// Deactivated in the same frame waveManager_Obj is activated.
    /// </summary>
    public GameObject tutorialModManager_Obj;
}
#endregion
//..............................................................................................................
#endregion

/*
 * Drives a 3D store menu. It spawns preview models of the saved character and weapons, lets arrow
 * buttons step a shared index through each item list, and buys or equips items by writing
 * per-index unlock and selected flags to PlayerPrefs. Start builds the saved loadout and, on the
 * first run only, grants the starting items. Opening a category copies cameras and buttons from
 * the active category button and points indexItem at the current item; the arrows then move
 * indexItem, rebuild the preview and refresh the buy, select or selected display. Saved IDs are
 * one-based and indexItem is zero-based, so most steps convert with ID minus one, and the return
 * button restores the saved loadout over any unsaved preview.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// This object's transform position is only the spawn point for each preview; the pose from the
/// store entry is applied right after instantiating.
/// </summary>
public class StoreItemManager : MonoBehaviour
{
    [Header("References")]
    public MenuManager menuManager;
    /// <summary>
    /// Holds the one-based item IDs this class reads and overwrites. The Creat methods write the
    /// shown entry's iD into them, so while browsing they follow the preview and not only the saved
    /// choice.
    /// </summary>
    public SaveAndLoadManager saveAndLoadManager;
    /// <summary>
    /// Supplies every item list. Each list is indexed by indexItem, and each list's length decides
    /// where the arrows stop.
    /// </summary>
    public StorePeroperties storePeroperties;
    /// <summary>
    /// Provides the hand and leg transforms that weapon previews are parented to, and the character
    /// category button used after a character rebuild.
    /// </summary>
    public RefrenceToParentGuns refrenceToParentGuns;
    /// <summary>
    /// Its categoryIsActive flag is set while a rifle, uzi, pistol or sword category is open, and
    /// cleared by ReturnButton.
    /// </summary>
    [HideInInspector] public RotateCharacter rotateCharacter;

    /// <summary>
    /// Category buttons cached from the active SelectCategory3DButton; the enable and disable
    /// helpers at the end of the class show or hide them as a group.
    /// </summary>
    private GameObject[] categorysButton_Obj;
    /// <summary>
    /// categoryID picks the branch in every switch here: 1 character, 2 rifle or uzi, 3 pistol, 4
    /// sword, and any other value does nothing. indexItem is the single cursor shared by all
    /// categories, zero-based into whichever list is open, so every category entry and every return
    /// overwrites it.
    /// </summary>
    public int categoryID, indexItem;
    /// <summary>
    /// The build must come first: BasicGivedItemFirstEnterGame writes its keys at whatever
    /// indexItem the build leaves behind.
    /// </summary>
    private void Start()
    {
        CreatAllItemInStartScene();
        BasicGivedItemFirstEnterGame();
    }
    /// <summary>
    /// Builds the saved loadout in a fixed order: character, then rifle or uzi pair, then pistol.
    /// Each step loads its own ID and converts it to indexItem before creating, so indexItem ends
    /// on the last item built.
    /// </summary>
    void CreatAllItemInStartScene()
    {
        CreatLastSaveCharacter();
        CreatLastSaveRifle();
        CreatLastSavePistal();
    }
    /// <summary>
    /// Rebuilds the character at the current indexItem, then creates the saved weapons again. The
    /// weapon steps overwrite indexItem with their own IDs, so the last line moves it back to the
    /// character. Example: indexItem 2 sets characterID to entry 2's iD, say 3; the rifle step sets
    /// indexItem to rifleID - 1; the reset gives 3 - 1 = 2. Unlike CreatLastSaveCharacter, it does
    /// not load the saved character ID first.
    /// </summary>
    void CreatAllItemAlways()
    {
        CreatCharacterItem();
        CreatLastSaveRifle();
        CreatLastSavePistal();
        indexItem = saveAndLoadManager.characterID - 1;
    }
    /// <summary>
    /// Loads the saved character ID and converts it to an index: ID 1 opens entry 0.
    /// </summary>
    void CreatLastSaveCharacter()
    {
        saveAndLoadManager.LoadCharacterID();
        indexItem = saveAndLoadManager.characterID - 1;
        CreatCharacterItem();
    }
    /// <summary>
    /// Male characters get a single rifle and female characters the uzi pair; any other player type
    /// creates nothing here.
    /// </summary>
    void CreatLastSaveRifle()
    {
        if (menuManager.activePlayerType == MenuManager.ActivePlayerType.MaleCharacter)
        {
            saveAndLoadManager.LoadRifleID();
            indexItem = saveAndLoadManager.rifleID - 1;
            CreatRifleItem();
        }
        else if (menuManager.activePlayerType == MenuManager.ActivePlayerType.FemaleCharacter)
        {
            saveAndLoadManager.LoadUziID();
            indexItem = saveAndLoadManager.uziID - 1;
            CreatUziItem();
        }
    }
    /// <summary>
    /// Only male characters get a pistol preview; for other types indexItem is left unchanged.
    /// </summary>
    void CreatLastSavePistal()
    {
        if (menuManager.activePlayerType == MenuManager.ActivePlayerType.MaleCharacter)
        {
            saveAndLoadManager.LoadPistalID();
            indexItem = saveAndLoadManager.pistalID - 1;
            CreatPistalItem();
        }
    }
    /// <summary>
    /// Runs on the first start only: CheckCounter reads as 0 until the end of this block sets it to
    /// 1. The same indexItem is flagged unlocked and selected in every list; after Start that is
    /// pistalID - 1 for a male character, uziID - 1 for a female one, and characterID - 1
    /// otherwise.
    /// </summary>
    void BasicGivedItemFirstEnterGame()
    {
        if (PlayerPrefs.GetInt("CheckCounter") == 0)
        {
            PlayerPrefs.SetInt("CharacterUnlockKey" + indexItem.ToString(), 1);
            PlayerPrefs.SetInt("CharacterSelectedKey" + indexItem.ToString(), 1);

            PlayerPrefs.SetInt("RifleUnlockKey" + indexItem.ToString(), 1);
            PlayerPrefs.SetInt("RifleSelectedKey" + indexItem.ToString(), 1);

            PlayerPrefs.SetInt("UziUnlockKey" + indexItem.ToString(), 1);
            PlayerPrefs.SetInt("UziSelectedKey" + indexItem.ToString(), 1);

            PlayerPrefs.SetInt("PistalUnlockKey" + indexItem.ToString(), 1);
            PlayerPrefs.SetInt("PistalSelectedKey" + indexItem.ToString(), 1);

            PlayerPrefs.SetInt("MaleSwordUnlockKey" + indexItem.ToString(), 1);
            PlayerPrefs.SetInt("MaleSwordSelectedKey" + indexItem.ToString(), 1);

            PlayerPrefs.SetInt("FemaleSwordUnlockKey" + indexItem.ToString(), 1);
            PlayerPrefs.SetInt("FemaleSwordSelectedKey" + indexItem.ToString(), 1);

            saveAndLoadManager.SaveItemIdForFirstEnterGame();
            PlayerPrefs.SetInt("CheckCounter", 1);
        }
    }

    #region ### Select Category ###
    /// <summary>
    /// Copies the category ID, the four cameras and the category button list from the
    /// SelectCategory3DButton on menuManager.categoryBtn_Obj. The camera fields are only filled
    /// here, so this must run before any Category or Return method switches cameras. Whichever
    /// button categoryBtn_Obj points at decides which category the arrows, buy and select buttons
    /// act on.
    /// </summary>
    private void FindLastButtonSelectedCategory()
    {
        categoryID = menuManager.categoryBtn_Obj.GetComponent<SelectCategory3DButton>().categoryID;
        viewStore_Cam = menuManager.categoryBtn_Obj.GetComponent<SelectCategory3DButton>().viewStore_Cam;
        rifleCategory_Cam = menuManager.categoryBtn_Obj.GetComponent<SelectCategory3DButton>().rifleCategory_Cam;
        pistalCategory_Cam = menuManager.categoryBtn_Obj.GetComponent<SelectCategory3DButton>().pistalCategory_Cam;
        swordCategory_Cam = menuManager.categoryBtn_Obj.GetComponent<SelectCategory3DButton>().swordCategory_Cam;

        categorysButton_Obj = menuManager.categoryBtn_Obj.GetComponent<SelectCategory3DButton>().categoryButton_Obj;
    }
    /// <summary>
    /// Swords have no preview model, so category 4's arrows only refresh the buy/select buttons.
    /// </summary>
    public void SelectCategorysFunction()
    {
        // Category 2 splits on player type: male opens the rifle list, female opens the uzi list.
        switch (categoryID)
        {
            case 1: CategoryCharacterFunction(); break;
            case 2:
                if (menuManager.activePlayerType == MenuManager.ActivePlayerType.MaleCharacter)
                {
                    CategoryRifleFunction();
                }
                else if (menuManager.activePlayerType == MenuManager.ActivePlayerType.FemaleCharacter)
                {
                    CategoryUziFunction();
                }
                break;
            case 3: CategoryPistalFunction(); break;
            case 4: CategorySwordFunction(); break;
        }
    }
    /// <summary>
    /// Opens the character list on the current characterID. No camera is switched; the player
    /// rotation reset is requested instead.
    /// </summary>
    void CategoryCharacterFunction()
    {
        menuManager.menuStatusType = MenuManager.MenuStatusType.Customizing;
        menuManager.isResetRotatePlayer = true;
        indexItem = saveAndLoadManager.characterID - 1;

        // Arrow bounds: with 4 characters and characterID 4, indexItem is 3, which equals Length -
        // 1, so the right arrow hides; characterID 1 gives index 0 and hides the left arrow.
        if (indexItem >= storePeroperties.characterItems.Length - 1)
        {
            menuManager.rightArrowBtn_Obj.SetActive(false);
        }
        else
        {
            menuManager.rightArrowBtn_Obj.SetActive(true);
        }
        if (indexItem <= 0)
        {
            menuManager.leftArrowBtn_Obj.SetActive(false);
        }
        else
        {
            menuManager.leftArrowBtn_Obj.SetActive(true);
        }
        CheckItemForBuyCharacterStatus();
    }
    /// <summary>
    /// Swaps the store camera for the rifle camera and opens on rifleID, which is the rifle
    /// currently shown.
    /// </summary>
    void CategoryRifleFunction()
    {
        menuManager.menuStatusType = MenuManager.MenuStatusType.Customizing;
        rotateCharacter.categoryIsActive = true;
        viewStore_Cam.SetActive(false);
        rifleCategory_Cam.SetActive(true);
        indexItem = saveAndLoadManager.rifleID - 1;

        if (indexItem >= storePeroperties.weaponsRifleItem.Length - 1)
        {
            menuManager.rightArrowBtn_Obj.SetActive(false);
        }
        else
        {
            menuManager.rightArrowBtn_Obj.SetActive(true);
        }
        if (indexItem <= 0)
        {
            menuManager.leftArrowBtn_Obj.SetActive(false);
        }
        else
        {
            menuManager.leftArrowBtn_Obj.SetActive(true);
        }
        CheckItemForBuyRifleStatus();
    }
    /// <summary>
    /// Uzis reuse the rifle camera; the list and the status keys are the uzi ones.
    /// </summary>
    void CategoryUziFunction()
    {
        menuManager.menuStatusType = MenuManager.MenuStatusType.Customizing;
        rotateCharacter.categoryIsActive = true;
        viewStore_Cam.SetActive(false);
        rifleCategory_Cam.SetActive(true);
        indexItem = saveAndLoadManager.uziID - 1;

        if (indexItem >= storePeroperties.weaponsUziItem.Length - 1)
        {
            menuManager.rightArrowBtn_Obj.SetActive(false);
        }
        else
        {
            menuManager.rightArrowBtn_Obj.SetActive(true);
        }
        if (indexItem <= 0)
        {
            menuManager.leftArrowBtn_Obj.SetActive(false);
        }
        else
        {
            menuManager.leftArrowBtn_Obj.SetActive(true);
        }
        CheckItemForBuyUziStatus();
    }
    /// <summary>
    /// Swaps to the pistol camera and opens on pistalID, the pistol currently shown.
    /// </summary>
    void CategoryPistalFunction()
    {
        menuManager.menuStatusType = MenuManager.MenuStatusType.Customizing;
        rotateCharacter.categoryIsActive = true;
        viewStore_Cam.SetActive(false);
        pistalCategory_Cam.SetActive(true);
        indexItem = saveAndLoadManager.pistalID - 1;

        if (indexItem >= storePeroperties.weaponsPistalItem.Length - 1)
        {
            menuManager.rightArrowBtn_Obj.SetActive(false);
        }
        else
        {
            menuManager.rightArrowBtn_Obj.SetActive(true);
        }
        if (indexItem <= 0)
        {
            menuManager.leftArrowBtn_Obj.SetActive(false);
        }
        else
        {
            menuManager.leftArrowBtn_Obj.SetActive(true);
        }
        CheckItemForBuyPistalStatus();
    }
    void CategorySwordFunction()
    {
        menuManager.menuStatusType = MenuManager.MenuStatusType.Customizing;
        rotateCharacter.categoryIsActive = true;
        viewStore_Cam.SetActive(false);
        swordCategory_Cam.SetActive(true);

        // Males carry one sword and females a pair, each list with its own saved key.
        bool isMale = menuManager.activePlayerType == MenuManager.ActivePlayerType.MaleCharacter;
        // The default of 1 makes a fresh install open at index 0. The stored value is an iD
        // written by SelectSwordItem, so reading it back as iD - 1 lands on the same entry only
        // when that iD equals its index plus one.
        indexItem = PlayerPrefs.GetInt(isMale ? "MaleSwordKey" : "FemaleSwordKey", 1) - 1;
        int itemsLength = isMale ? storePeroperties.weaponsSwordItems.Length : storePeroperties.weaponsFemaleSwordItems.Length;

        // Same bounds as the other categories in one expression: with 3 swords, index 2 hides the
        // right arrow and index 0 hides the left.
        menuManager.rightArrowBtn_Obj.SetActive(indexItem < itemsLength - 1);
        menuManager.leftArrowBtn_Obj.SetActive(indexItem > 0);
        if (isMale)
        {
            CheckItemForBuyMaleSwordStatus();
        }
        else
        {
            CheckItemForBuyFemaleSwordStatus();
        }
    }
    #endregion

    #region ### Creat Item ###
    [Header("Item Active")]
    public GameObject character_Obj;
    /// <summary>
    /// Needs indexItem inside characterItems. It writes the entry's iD into characterID, so the
    /// in-memory ID changes as soon as a character is shown, before any save.
    /// </summary>
    void CreatCharacterItem()
    {
        if (character_Obj != null)
        {
            Destroy(character_Obj);
        }
        saveAndLoadManager.characterID = storePeroperties.characterItems[indexItem].iD;
        GameObject character_Prefab = storePeroperties.characterItems[indexItem].object_Obj;

        Vector3 pos = storePeroperties.characterItems[indexItem].posInStore;
        Vector3 rot = storePeroperties.characterItems[indexItem].rotInStore;
        Quaternion rotation = Quaternion.Euler(rot);

        // The instance has no parent, so the local pose set next is a world pose and replaces this
        // spawn position.
        character_Obj = Instantiate(character_Prefab, transform.position, Quaternion.identity);

        character_Obj.transform.localPosition = pos;
        character_Obj.transform.localRotation = rotation;

        // The new model becomes the menu's active player before the category data is re-read.
        menuManager.activePlayer_Obj = character_Obj;
        menuManager.FindPlayerActiveFunction();

        // Pointing categoryBtn_Obj at the character button and re-reading it sets categoryID to
        // that button's category and refreshes the cached cameras and buttons.
        menuManager.categoryBtn_Obj = refrenceToParentGuns.categoryCharacterButton_Obj;
        FindLastButtonSelectedCategory();
    }
    /// <summary>
    /// The live rifle preview, destroyed whenever another rifle is created.
    /// </summary>
    public GameObject rifleItem_Obj;
    /// <summary>
    /// Same flow as the character: remove the old instance, record the entry's iD as rifleID, then
    /// pose the new one.
    /// </summary>
    void CreatRifleItem()
    {
        if (rifleItem_Obj != null)
        {
            Destroy(rifleItem_Obj);
        }
        saveAndLoadManager.rifleID = storePeroperties.weaponsRifleItem[indexItem].iD;
        GameObject rifle_Prefab = storePeroperties.weaponsRifleItem[indexItem].object_Obj;

        Vector3 pos = storePeroperties.weaponsRifleItem[indexItem].posInStore;
        Vector3 rot = storePeroperties.weaponsRifleItem[indexItem].rotInStore;
        Quaternion rotation = Quaternion.Euler(rot);

        rifleItem_Obj = Instantiate(rifle_Prefab, transform.position, Quaternion.identity);

        // Setting the parent keeps the world position, so the local pose is applied after
        // parenting to make posInStore and rotInStore relative to the hand.
        rifleItem_Obj.transform.parent = refrenceToParentGuns.righttHand;

        rifleItem_Obj.transform.localPosition = pos;
        rifleItem_Obj.transform.localRotation = rotation;
    }
    /// <summary>
    /// The two halves of the uzi pair, taken out of one prefab instance.
    /// </summary>
    public GameObject firstUzi_Obj, twoUzi_Obj;
    void CreatUziItem()
    {
        // The old pair is destroyed only when both references are set, as they are after any
        // earlier call to this method.
        if (firstUzi_Obj != null && twoUzi_Obj != null)
        {
            Destroy(firstUzi_Obj);
            Destroy(twoUzi_Obj);
        }
        saveAndLoadManager.uziID = storePeroperties.weaponsUziItem[indexItem].iD;
        GameObject uziItems_Prefab = storePeroperties.weaponsUziItem[indexItem].object_Obj;

        Vector3 pos_1 = storePeroperties.weaponsUziItem[indexItem].posInStore_FirstUzi;
        Vector3 rot_1 = storePeroperties.weaponsUziItem[indexItem].rotInStore_FirstUzi;

        Vector3 pos_2 = storePeroperties.weaponsUziItem[indexItem].posInStore_TwoUzi;
        Vector3 rot_2 = storePeroperties.weaponsUziItem[indexItem].rotInStore_TwoUzi;

        Quaternion rotation_1 = Quaternion.Euler(rot_1);
        Quaternion rotation_2 = Quaternion.Euler(rot_2);

        GameObject uziObject = Instantiate(uziItems_Prefab, transform.position, Quaternion.identity);

        // The prefab holds both uzis as its first two children; the root is only used to carry
        // them.
        firstUzi_Obj = uziObject.transform.GetChild(0).gameObject;
        twoUzi_Obj = uziObject.transform.GetChild(1).gameObject;
        // Destroy takes effect at the end of the frame, and by then both children have been moved
        // under the hands, so only the emptied root is removed.
        Destroy(uziObject);

        // First uzi goes to the right hand, second to the left; each is posed after parenting so
        // its offsets are hand-relative.
        firstUzi_Obj.transform.parent = refrenceToParentGuns.righttHand;
        twoUzi_Obj.transform.parent = refrenceToParentGuns.leftHand;

        firstUzi_Obj.transform.localPosition = pos_1;
        firstUzi_Obj.transform.localRotation = rotation_1;

        twoUzi_Obj.transform.localPosition = pos_2;
        twoUzi_Obj.transform.localRotation = rotation_2;
    }
    /// <summary>
    /// The live pistol preview, destroyed whenever another pistol is created.
    /// </summary>
    public GameObject pistalItem_Obj;
    void CreatPistalItem()
    {
        if (pistalItem_Obj != null)
        {
            Destroy(pistalItem_Obj);
        }
        saveAndLoadManager.pistalID = storePeroperties.weaponsPistalItem[indexItem].iD;
        GameObject pistalItem_Prefab = storePeroperties.weaponsPistalItem[indexItem].object_Obj;

        Vector3 pos = storePeroperties.weaponsPistalItem[indexItem].posInStore;
        Vector3 rot = storePeroperties.weaponsPistalItem[indexItem].rotInStore;
        Quaternion rotation = Quaternion.Euler(rot);

        pistalItem_Obj = Instantiate(pistalItem_Prefab, transform.position, Quaternion.identity);

        // The pistol is attached to the leg transform rather than a hand; its pose is set after
        // parenting as with the rifle.
        pistalItem_Obj.transform.parent = refrenceToParentGuns.righttLeg;

        pistalItem_Obj.transform.localPosition = pos;
        pistalItem_Obj.transform.localRotation = rotation;
    }
    #endregion

    #region ### Arrow Value ###
    /// <summary>
    /// Moves the cursor first, then lets the category handler redraw. The right arrow is hidden at
    /// the last item, and that is what keeps indexItem inside the list here.
    /// </summary>
    public void RightArrowButton()
    {
        indexItem++;

        switch (categoryID)
        {
            case 1: RightArrowCharacter(); break;
            case 2: RightArrowRifle(); break;
            case 3: RightArrowPistal(); break;
            case 4: RightArrowSword(); break;
        }
    }
    public void LeftArrowButton()
    {
        // Mirror of the right arrow; the left arrow is hidden at index 0, which keeps indexItem
        // from going below zero.
        indexItem--;

        switch (categoryID)
        {
            case 1: LeftArrowCharacter(); break;
            case 2: LeftArrowRifle(); break;
            case 3: LeftArrowPistal(); break;
            case 4: LeftArrowSword(); break;
        }
    }
    /// <summary>
    /// Stepping right always leaves an item to the left, so the left arrow is shown. A new
    /// character triggers a full rebuild, so the saved weapons are created again along with the new
    /// model.
    /// </summary>
    void RightArrowCharacter()
    {
        menuManager.leftArrowBtn_Obj.SetActive(true);

        if (indexItem >= storePeroperties.characterItems.Length - 1)
        {
            menuManager.rightArrowBtn_Obj.SetActive(false);
        }
        else
        {
            menuManager.rightArrowBtn_Obj.SetActive(true);
        }
        CreatAllItemAlways();
        CheckItemForBuyCharacterStatus();
    }
    /// <summary>
    /// Only previews the next rifle or uzi pair; nothing is saved until buy or select, although
    /// rifleID or uziID now holds the shown item's iD.
    /// </summary>
    void RightArrowRifle()
    {
        if (menuManager.activePlayerType == MenuManager.ActivePlayerType.MaleCharacter)
        {
            menuManager.leftArrowBtn_Obj.SetActive(true);

            if (indexItem >= storePeroperties.weaponsRifleItem.Length - 1)
            {
                menuManager.rightArrowBtn_Obj.SetActive(false);
            }
            else
            {
                menuManager.rightArrowBtn_Obj.SetActive(true);
            }
            CreatRifleItem();
            CheckItemForBuyRifleStatus();
        }
        else if (menuManager.activePlayerType == MenuManager.ActivePlayerType.FemaleCharacter)
        {
            menuManager.leftArrowBtn_Obj.SetActive(true);

            if (indexItem >= storePeroperties.weaponsUziItem.Length - 1)
            {
                menuManager.rightArrowBtn_Obj.SetActive(false);
            }
            else
            {
                menuManager.rightArrowBtn_Obj.SetActive(true);
            }
            CreatUziItem();
            CheckItemForBuyUziStatus();
        }
    }
    /// <summary>
    /// Previews the next pistol; like the rifle, it changes pistalID in memory but saves nothing.
    /// </summary>
    void RightArrowPistal()
    {
        menuManager.leftArrowBtn_Obj.SetActive(true);

        if (indexItem >= storePeroperties.weaponsPistalItem.Length - 1)
        {
            menuManager.rightArrowBtn_Obj.SetActive(false);
        }
        else
        {
            menuManager.rightArrowBtn_Obj.SetActive(true);
        }
        CreatPistalItem();
        CheckItemForBuyPistalStatus();
    }
    /// <summary>
    /// Swords have no model, so only the arrows and the buy/select display change.
    /// </summary>
    void RightArrowSword()
    {
        if (menuManager.activePlayerType == MenuManager.ActivePlayerType.MaleCharacter)
        {
            menuManager.leftArrowBtn_Obj.SetActive(true);

            if (indexItem >= storePeroperties.weaponsSwordItems.Length - 1)
            {
                menuManager.rightArrowBtn_Obj.SetActive(false);
            }
            else
            {
                menuManager.rightArrowBtn_Obj.SetActive(true);
            }
            CheckItemForBuyMaleSwordStatus();
        }
        else if (menuManager.activePlayerType == MenuManager.ActivePlayerType.FemaleCharacter)
        {
            menuManager.leftArrowBtn_Obj.SetActive(true);

            if (indexItem >= storePeroperties.weaponsFemaleSwordItems.Length - 1)
            {
                menuManager.rightArrowBtn_Obj.SetActive(false);
            }
            else
            {
                menuManager.rightArrowBtn_Obj.SetActive(true);
            }
            CheckItemForBuyFemaleSwordStatus();
        }
    }
    /// <summary>
    /// The right arrow is always shown after stepping left; the left arrow hides once index 0 is
    /// reached.
    /// </summary>
    void LeftArrowCharacter()
    {
        menuManager.rightArrowBtn_Obj.SetActive(true);

        if (indexItem <= 0)
        {
            menuManager.leftArrowBtn_Obj.SetActive(false);
        }
        else
        {
            menuManager.leftArrowBtn_Obj.SetActive(true);
        }
        CreatAllItemAlways();
        CheckItemForBuyCharacterStatus();
    }
    /// <summary>
    /// Previews the previous rifle or uzi pair; the saved choice is restored by ReturnButton if
    /// nothing is bought or selected.
    /// </summary>
    void LeftArrowRifle()
    {
        if (menuManager.activePlayerType == MenuManager.ActivePlayerType.MaleCharacter)
        {
            menuManager.rightArrowBtn_Obj.SetActive(true);

            if (indexItem <= 0)
            {
                menuManager.leftArrowBtn_Obj.SetActive(false);
            }
            else
            {
                menuManager.leftArrowBtn_Obj.SetActive(true);
            }
            CreatRifleItem();
            CheckItemForBuyRifleStatus();
        }
        else if (menuManager.activePlayerType == MenuManager.ActivePlayerType.FemaleCharacter)
        {
            menuManager.rightArrowBtn_Obj.SetActive(true);

            if (indexItem <= 0)
            {
                menuManager.leftArrowBtn_Obj.SetActive(false);
            }
            else
            {
                menuManager.leftArrowBtn_Obj.SetActive(true);
            }
            CreatUziItem();
            CheckItemForBuyUziStatus();
        }
    }
    /// <summary>
    /// Previews the previous pistol, with the same arrow rules as the other left steps.
    /// </summary>
    void LeftArrowPistal()
    {
        menuManager.rightArrowBtn_Obj.SetActive(true);

        if (indexItem <= 0)
        {
            menuManager.leftArrowBtn_Obj.SetActive(false);
        }
        else
        {
            menuManager.leftArrowBtn_Obj.SetActive(true);
        }
        CreatPistalItem();
        CheckItemForBuyPistalStatus();
    }
    /// <summary>
    /// No sword model to rebuild; only the arrows and the buy/select display are updated.
    /// </summary>
    void LeftArrowSword()
    {
        if (menuManager.activePlayerType == MenuManager.ActivePlayerType.MaleCharacter)
        {
            menuManager.rightArrowBtn_Obj.SetActive(true);

            if (indexItem <= 0)
            {
                menuManager.leftArrowBtn_Obj.SetActive(false);
            }
            else
            {
                menuManager.leftArrowBtn_Obj.SetActive(true);
            }
            CheckItemForBuyMaleSwordStatus();
        }
        else if (menuManager.activePlayerType == MenuManager.ActivePlayerType.FemaleCharacter)
        {
            menuManager.rightArrowBtn_Obj.SetActive(true);

            if (indexItem <= 0)
            {
                menuManager.leftArrowBtn_Obj.SetActive(false);
            }
            else
            {
                menuManager.leftArrowBtn_Obj.SetActive(true);
            }
            CheckItemForBuyFemaleSwordStatus();
        }
    }
    #endregion

    #region ### Buy Items ###
    [Header("Button")]
    public GameObject buyButton_Obj, selectButton_Obj, selectedText_Obj;
    public Text buyButton_Text;
    [Header("Gold")]
    public float currentAllGold;
    public Text allGold_Text;
    /// <summary>
    /// SaveAllGoldFunction runs after every press, whether or not a purchase went through,
    /// including after the uzi branch, which does not call it itself.
    /// </summary>
    public void BuyItemButton()
    {
        switch (categoryID)
        {
            case 1: BuyCharacterItem(); break;
            case 2: BuyRifleItem(); break;
            case 3: BuyPistalItem(); break;
            case 4: BuySwordItem(); break;
        }
        saveAndLoadManager.SaveAllGoldFunction();
    }
    /// <summary>
    /// A purchase needs gold at least equal to the price. With 500 gold and a price of 300 the
    /// balance drops to 200; with 299 gold nothing changes and only a log line is printed. Buying
    /// also selects the item.
    /// </summary>
    void BuyCharacterItem()
    {
        if (currentAllGold >= storePeroperties.characterItems[indexItem].purchasePrice)
        {
            currentAllGold -= storePeroperties.characterItems[indexItem].purchasePrice;
            allGold_Text.text = currentAllGold.ToString();

            // Clearing the selected flag on every entry first leaves this index as the only
            // selected one in the list.
            for (int i = 0; i < storePeroperties.characterItems.Length; i++) // reset value
            {
                PlayerPrefs.SetInt("CharacterSelectedKey" + i.ToString(), 0);
            }
            PlayerPrefs.SetInt("CharacterUnlockKey" + indexItem.ToString(), 1); PlayerPrefs.SetInt("CharacterSelectedKey" + indexItem.ToString(), 1);
            // Redraws the display, so the selected label replaces the buy button.
            CheckItemForBuyCharacterStatus();

            saveAndLoadManager.SaveCharacterIDFunction();
            saveAndLoadManager.SaveAllGoldFunction();
        }
        else
        {
            print("Not Gold");
        }
    }
    /// <summary>
    /// Male characters buy from the rifle list and female characters from the uzi list, each with
    /// its own keys; the price check and flag steps match the character purchase.
    /// </summary>
    void BuyRifleItem()
    {
        if (menuManager.activePlayerType == MenuManager.ActivePlayerType.MaleCharacter)
        {
            if (currentAllGold >= storePeroperties.weaponsRifleItem[indexItem].purchasePrice)
            {
                currentAllGold -= storePeroperties.weaponsRifleItem[indexItem].purchasePrice;
                allGold_Text.text = currentAllGold.ToString();

                for (int i = 0; i < storePeroperties.weaponsRifleItem.Length; i++) // reset value
                {
                    PlayerPrefs.SetInt("RifleSelectedKey" + i.ToString(), 0);
                }
                PlayerPrefs.SetInt("RifleUnlockKey" + indexItem.ToString(), 1); PlayerPrefs.SetInt("RifleSelectedKey" + indexItem.ToString(), 1);
                CheckItemForBuyRifleStatus();

                saveAndLoadManager.SaveRifleIDFunction();
                saveAndLoadManager.SaveAllGoldFunction();
            }
            else
            {
                print("Not Gold");
            }
        }
        else if (menuManager.activePlayerType == MenuManager.ActivePlayerType.FemaleCharacter)
        {
            if (currentAllGold >= storePeroperties.weaponsUziItem[indexItem].purchasePrice)
            {
                currentAllGold -= storePeroperties.weaponsUziItem[indexItem].purchasePrice;
                allGold_Text.text = currentAllGold.ToString();

                for (int i = 0; i < storePeroperties.weaponsUziItem.Length; i++) // reset value
                {
                    PlayerPrefs.SetInt("UziSelectedKey" + i.ToString(), 0);
                }
                PlayerPrefs.SetInt("UziUnlockKey" + indexItem.ToString(), 1); PlayerPrefs.SetInt("UziSelectedKey" + indexItem.ToString(), 1);
                CheckItemForBuyUziStatus();

                saveAndLoadManager.SaveUziIDFunction();
            }
            else
            {
                print("Not Gold");
            }
        }
    }
    /// <summary>
    /// Same price check and flag steps as the character purchase, on the pistol keys, then saves
    /// the pistol ID and gold.
    /// </summary>
    void BuyPistalItem()
    {
        if (currentAllGold >= storePeroperties.weaponsPistalItem[indexItem].purchasePrice)
        {
            currentAllGold -= storePeroperties.weaponsPistalItem[indexItem].purchasePrice;
            allGold_Text.text = currentAllGold.ToString();

            for (int i = 0; i < storePeroperties.weaponsPistalItem.Length; i++) // reset value
            {
                PlayerPrefs.SetInt("PistalSelectedKey" + i.ToString(), 0);
            }
            PlayerPrefs.SetInt("PistalUnlockKey" + indexItem.ToString(), 1); PlayerPrefs.SetInt("PistalSelectedKey" + indexItem.ToString(), 1);
            CheckItemForBuyPistalStatus();

            saveAndLoadManager.SavePistalIDFunction();
            saveAndLoadManager.SaveAllGoldFunction();
        }
        else
        {
            print("Not Gold");
        }
    }
    /// <summary>
    /// Males buy from the sword list and females from the sword-pair list. Buying also selects.
    /// </summary>
    void BuySwordItem()
    {
        bool isMale = menuManager.activePlayerType == MenuManager.ActivePlayerType.MaleCharacter;
        // The price comes from the list matching the player type, so indexItem must be inside that
        // list.
        float price = isMale ? storePeroperties.weaponsSwordItems[indexItem].purchasePrice : storePeroperties.weaponsFemaleSwordItems[indexItem].purchasePrice;

        if (currentAllGold >= price)
        {
            currentAllGold -= price;
            allGold_Text.text = currentAllGold.ToString();

            // Only the unlock flag is written here; SelectSwordItem then moves the selected flag
            // and stores the sword iD.
            PlayerPrefs.SetInt((isMale ? "MaleSwordUnlockKey" : "FemaleSwordUnlockKey") + indexItem.ToString(), 1);
            SelectSwordItem();

            saveAndLoadManager.SaveAllGoldFunction();
        }
        else
        {
            print("Not Gold");
        }
    }
    #endregion
    #region ### Equip Items ###
    /// <summary>
    /// Equips an item that is already owned; unlike buying, no gold is checked or spent.
    /// </summary>
    public void SelectItemButton()
    {
        switch (categoryID)
        {
            case 1: SelectCharacterItem(); break;
            case 2: SelectRifleItem(); break;
            case 3: SelectPistalItem(); break;
            case 4: SelectSwordItem(); break;
        }
    }
    /// <summary>
    /// Moves the single selected flag to indexItem and saves through saveAndLoadManager;
    /// characterID already holds this entry's iD from the preview.
    /// </summary>
    void SelectCharacterItem()
    {
        for (int i = 0; i < storePeroperties.characterItems.Length; i++) // reset value
        {
            PlayerPrefs.SetInt("CharacterSelectedKey" + i.ToString(), 0);
        }
        PlayerPrefs.SetInt("CharacterSelectedKey" + indexItem.ToString(), 1);
        CheckItemForBuyCharacterStatus();
        saveAndLoadManager.SaveCharacterIDFunction();
    }
    /// <summary>
    /// Male characters equip a rifle and female characters an uzi pair, each clearing and setting
    /// only its own list's flags.
    /// </summary>
    void SelectRifleItem()
    {
        if (menuManager.activePlayerType == MenuManager.ActivePlayerType.MaleCharacter)
        {
            for (int i = 0; i < storePeroperties.weaponsRifleItem.Length; i++) // reset value
            {
                PlayerPrefs.SetInt("RifleSelectedKey" + i.ToString(), 0);
            }
            PlayerPrefs.SetInt("RifleSelectedKey" + indexItem.ToString(), 1);
            CheckItemForBuyRifleStatus();
            saveAndLoadManager.SaveRifleIDFunction();
        }
        else if (menuManager.activePlayerType == MenuManager.ActivePlayerType.FemaleCharacter)
        {
            for (int i = 0; i < storePeroperties.weaponsUziItem.Length; i++) // reset value
            {
                PlayerPrefs.SetInt("UziSelectedKey" + i.ToString(), 0);
            }
            PlayerPrefs.SetInt("UziSelectedKey" + indexItem.ToString(), 1);
            CheckItemForBuyUziStatus();

            saveAndLoadManager.SaveUziIDFunction();
        }
    }
    /// <summary>
    /// Moves the single selected pistol flag to indexItem and saves the pistol ID, which the
    /// preview has already set.
    /// </summary>
    void SelectPistalItem()
    {
        for (int i = 0; i < storePeroperties.weaponsPistalItem.Length; i++) // reset value
        {
            PlayerPrefs.SetInt("PistalSelectedKey" + i.ToString(), 0);
        }
        PlayerPrefs.SetInt("PistalSelectedKey" + indexItem.ToString(), 1);
        CheckItemForBuyPistalStatus();

        saveAndLoadManager.SavePistalIDFunction();
    }
    /// <summary>
    /// Swords have no preview, so the sword's iD is saved straight from its list item.
    /// </summary>
    void SelectSwordItem()
    {
        if (menuManager.activePlayerType == MenuManager.ActivePlayerType.MaleCharacter)
        {
            for (int i = 0; i < storePeroperties.weaponsSwordItems.Length; i++) // reset value
            {
                PlayerPrefs.SetInt("MaleSwordSelectedKey" + i.ToString(), 0);
            }
            PlayerPrefs.SetInt("MaleSwordSelectedKey" + indexItem.ToString(), 1);
            CheckItemForBuyMaleSwordStatus();

            // This is the value CategorySwordFunction reads back, minus one, as the index to open
            // on.
            PlayerPrefs.SetInt("MaleSwordKey", storePeroperties.weaponsSwordItems[indexItem].iD);
        }
        else if (menuManager.activePlayerType == MenuManager.ActivePlayerType.FemaleCharacter)
        {
            for (int i = 0; i < storePeroperties.weaponsFemaleSwordItems.Length; i++) // reset value
            {
                PlayerPrefs.SetInt("FemaleSwordSelectedKey" + i.ToString(), 0);
            }
            PlayerPrefs.SetInt("FemaleSwordSelectedKey" + indexItem.ToString(), 1);
            CheckItemForBuyFemaleSwordStatus();

            // Read back by CategorySwordFunction the same way for female characters.
            PlayerPrefs.SetInt("FemaleSwordKey", storePeroperties.weaponsFemaleSwordItems[indexItem].iD);
        }
    }
    #endregion
    #region ### Return ###
    [Header("All Camera")]
    private GameObject viewStore_Cam;
    private GameObject rifleCategory_Cam;
    private GameObject pistalCategory_Cam, swordCategory_Cam;
    /// <summary>
    /// Re-reads the active category button first so categoryID and the cameras match it, then steps
    /// one screen back based on menuStatusType. Whatever the state, it ends by requesting a player
    /// rotation reset, clearing categoryIsActive and playing the UI animation.
    /// </summary>
    public void ReturnButton()
    {
        FindLastButtonSelectedCategory();

        switch (menuManager.menuStatusType)
        {
            #region ### Store ###
            // Store returns to the main menu, swapping the store camera for the normal one and
            // hiding the category buttons.
            case MenuManager.MenuStatusType.Store:
                menuManager.cMViewStore_Obj.SetActive(false);
                menuManager.cMNormal_Obj.SetActive(true);
                menuManager.mainMenu_Obj.SetActive(true);
                menuManager.returnButton_Obj.SetActive(false);

                // Called while the status is still Store, so disableAllCategoryButton does not
                // show the arrows.
                disableAllCategoryButton();
                menuManager.menuStatusType = MenuManager.MenuStatusType.MainMenu;
                break;
            #endregion
            #region ### Customizing ###
            // Leaving a category restores the saved item over any preview, brings back the
            // category buttons (which also hides the arrows and the buy/select display) and resets
            // the cursor to 0.
            case MenuManager.MenuStatusType.Customizing:
                switch (categoryID)
                {
                    case 1: ReturnButtonCharacter(); break;
                    case 2: ReturnButtonRifle(); break;
                    case 3: ReturnButtonPistal(); break;
                    case 4: ReturnButtonSword(); break;
                }
                enbleAllCategoryButton();
                menuManager.menuStatusType = MenuManager.MenuStatusType.Store;
                indexItem = 0;
                break;
            #endregion
            #region ### Other ###
            // The remaining screens close their panel and go back to the main menu or, for a
            // settings subpage, to the settings panel; only the top-level ones also hide the
            // return button.
            case MenuManager.MenuStatusType.AboutWe:
                menuManager.mainMenu_Obj.SetActive(true);
                menuManager.aboutWe_Obj.SetActive(false);

                menuManager.returnButton_Obj.SetActive(false);
                menuManager.menuStatusType = MenuManager.MenuStatusType.MainMenu;
                break;
            case MenuManager.MenuStatusType.Setting:
                menuManager.mainMenu_Obj.SetActive(true);
                menuManager.settingPanel_Obj.SetActive(false);

                menuManager.returnButton_Obj.SetActive(false);
                menuManager.menuStatusType = MenuManager.MenuStatusType.MainMenu;
                break;
            case MenuManager.MenuStatusType.Setting_Graphic:
                menuManager.settingPanel_Obj.SetActive(true);
                menuManager.graphicCategory_Obj.SetActive(false);
                menuManager.menuStatusType = MenuManager.MenuStatusType.Setting;
                break;
            case MenuManager.MenuStatusType.Setting_Control:
                menuManager.settingPanel_Obj.SetActive(true);
                menuManager.controlCategory_Obj.SetActive(false);
                menuManager.menuStatusType = MenuManager.MenuStatusType.Setting;
                break;
            case MenuManager.MenuStatusType.Setting_Audio:
                menuManager.settingPanel_Obj.SetActive(true);
                menuManager.audioCategory_Obj.SetActive(false);
                menuManager.menuStatusType = MenuManager.MenuStatusType.Setting;
                break;
            case MenuManager.MenuStatusType.Setting_General:
                menuManager.settingPanel_Obj.SetActive(true);
                menuManager.generalCategory_Obj.SetActive(false);
                menuManager.menuStatusType = MenuManager.MenuStatusType.Setting;
                break;
            #endregion
        }
        menuManager.isResetRotatePlayer = true;
        rotateCharacter.categoryIsActive = false;
        menuManager.OpenUiAnimation();
    }
    /// <summary>
    /// Rebuilds only when the in-memory characterID, which follows the preview, differs from the
    /// value stored under CharacterKey; otherwise nothing is recreated.
    /// </summary>
    void ReturnButtonCharacter()
    {
        if (PlayerPrefs.GetInt("CharacterKey") != saveAndLoadManager.characterID)
        {
            print("Character");
            saveAndLoadManager.LoadCharacterID();
            indexItem = saveAndLoadManager.characterID - 1;
            CreatAllItemAlways();
        }
    }
    /// <summary>
    /// Switches back to the store camera and recreates the saved rifle or uzi pair, replacing
    /// whatever was being previewed.
    /// </summary>
    void ReturnButtonRifle()
    {
        if (menuManager.activePlayerType == MenuManager.ActivePlayerType.MaleCharacter)
        {
            rifleCategory_Cam.SetActive(false);
            viewStore_Cam.SetActive(true);

            saveAndLoadManager.LoadRifleID();
            indexItem = saveAndLoadManager.rifleID - 1;
            CreatRifleItem();
        }
        else if (menuManager.activePlayerType == MenuManager.ActivePlayerType.FemaleCharacter)
        {
            rifleCategory_Cam.SetActive(false);
            viewStore_Cam.SetActive(true);

            saveAndLoadManager.LoadUziID();
            indexItem = saveAndLoadManager.uziID - 1;
            CreatUziItem();
        }

    }
    /// <summary>
    /// Switches back to the store camera and recreates the saved pistol over the preview.
    /// </summary>
    void ReturnButtonPistal()
    {
        pistalCategory_Cam.SetActive(false);
        viewStore_Cam.SetActive(true);

        saveAndLoadManager.LoadPistalID();
        indexItem = saveAndLoadManager.pistalID - 1;
        CreatPistalItem();
    }
    /// <summary>
    /// Swords have no preview to undo, so only the cameras switch back, and both branches do the
    /// same.
    /// </summary>
    void ReturnButtonSword()
    {
        if (menuManager.activePlayerType == MenuManager.ActivePlayerType.MaleCharacter)
        {
            swordCategory_Cam.SetActive(false);
            viewStore_Cam.SetActive(true);
        }
        else if (menuManager.activePlayerType == MenuManager.ActivePlayerType.FemaleCharacter)
        {
            swordCategory_Cam.SetActive(false);
            viewStore_Cam.SetActive(true);
        }
    }
    #endregion
    #region ### Check Item Function ###
    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so an item never bought reads as locked and
    /// unselected. The checks are separate ifs: locked and unselected shows the price on the buy
    /// button, unlocked and unselected shows select, and selected with either unlocked or isFree
    /// shows the selected label. A free item that is locked and unselected still shows buy. Any
    /// other mix, such as a locked, non-free item flagged selected, matches none and leaves the
    /// buttons as they were.
    /// </summary>
    void CheckItemForBuyCharacterStatus()
    {
        bool isFree = storePeroperties.characterItems[indexItem].isFree;
        bool isLockItem = PlayerPrefs.GetInt("CharacterUnlockKey" + indexItem.ToString()) == 0;
        bool isUnselectedItem = PlayerPrefs.GetInt("CharacterSelectedKey" + indexItem.ToString()) == 0;
        bool isUnlockItem = PlayerPrefs.GetInt("CharacterUnlockKey" + indexItem.ToString()) == 1;
        bool isSelectedItem = PlayerPrefs.GetInt("CharacterSelectedKey" + indexItem.ToString()) == 1;

        if (isLockItem && isUnselectedItem)
        {
            buyButton_Text.text = storePeroperties.characterItems[indexItem].purchasePrice.ToString();
            buyButton_Obj.SetActive(true); selectButton_Obj.SetActive(false); selectedText_Obj.SetActive(false);
        }
        if (isUnlockItem && isUnselectedItem)
        {
            buyButton_Obj.SetActive(false); selectButton_Obj.SetActive(true); selectedText_Obj.SetActive(false);
        }
        if ((isUnlockItem && isSelectedItem) || (isFree && isSelectedItem))
        {
            buyButton_Obj.SetActive(false); selectButton_Obj.SetActive(false); selectedText_Obj.SetActive(true);
        }
    }
    /// <summary>
    /// Same three checks as the character status, read from the rifle keys and prices.
    /// </summary>
    void CheckItemForBuyRifleStatus()
    {
        bool isFree = storePeroperties.weaponsRifleItem[indexItem].isFree;
        bool isLockItem = PlayerPrefs.GetInt("RifleUnlockKey" + indexItem.ToString()) == 0;
        bool isUnselectedItem = PlayerPrefs.GetInt("RifleSelectedKey" + indexItem.ToString()) == 0;
        bool isUnlockItem = PlayerPrefs.GetInt("RifleUnlockKey" + indexItem.ToString()) == 1;
        bool isSelectedItem = PlayerPrefs.GetInt("RifleSelectedKey" + indexItem.ToString()) == 1;

        if (isLockItem && isUnselectedItem)
        {
            buyButton_Text.text = storePeroperties.weaponsRifleItem[indexItem].purchasePrice.ToString();
            buyButton_Obj.SetActive(true); selectButton_Obj.SetActive(false); selectedText_Obj.SetActive(false);
        }
        if (isUnlockItem && isUnselectedItem)
        {
            buyButton_Obj.SetActive(false); selectButton_Obj.SetActive(true); selectedText_Obj.SetActive(false);
        }
        if ((isUnlockItem && isSelectedItem) || (isFree && isSelectedItem))
        {
            buyButton_Obj.SetActive(false); selectButton_Obj.SetActive(false); selectedText_Obj.SetActive(true);
        }
    }
    /// <summary>
    /// Same three checks, read from the uzi keys and prices.
    /// </summary>
    void CheckItemForBuyUziStatus()
    {
        bool isFree = storePeroperties.weaponsUziItem[indexItem].isFree;
        bool isLockItem = PlayerPrefs.GetInt("UziUnlockKey" + indexItem.ToString()) == 0;
        bool isUnselectedItem = PlayerPrefs.GetInt("UziSelectedKey" + indexItem.ToString()) == 0;
        bool isUnlockItem = PlayerPrefs.GetInt("UziUnlockKey" + indexItem.ToString()) == 1;
        bool isSelectedItem = PlayerPrefs.GetInt("UziSelectedKey" + indexItem.ToString()) == 1;

        if (isLockItem && isUnselectedItem)
        {
            buyButton_Text.text = storePeroperties.weaponsUziItem[indexItem].purchasePrice.ToString();
            buyButton_Obj.SetActive(true); selectButton_Obj.SetActive(false); selectedText_Obj.SetActive(false);
        }
        if (isUnlockItem && isUnselectedItem)
        {
            buyButton_Obj.SetActive(false); selectButton_Obj.SetActive(true); selectedText_Obj.SetActive(false);
        }
        if ((isUnlockItem && isSelectedItem) || (isFree && isSelectedItem))
        {
            buyButton_Obj.SetActive(false); selectButton_Obj.SetActive(false); selectedText_Obj.SetActive(true);
        }
    }
    /// <summary>
    /// Same three checks, read from the pistol keys and prices.
    /// </summary>
    void CheckItemForBuyPistalStatus()
    {
        bool isFree = storePeroperties.weaponsPistalItem[indexItem].isFree;
        bool isLockItem = PlayerPrefs.GetInt("PistalUnlockKey" + indexItem.ToString()) == 0;
        bool isUnselectedItem = PlayerPrefs.GetInt("PistalSelectedKey" + indexItem.ToString()) == 0;
        bool isUnlockItem = PlayerPrefs.GetInt("PistalUnlockKey" + indexItem.ToString()) == 1;
        bool isSelectedItem = PlayerPrefs.GetInt("PistalSelectedKey" + indexItem.ToString()) == 1;

        if (isLockItem && isUnselectedItem)
        {
            buyButton_Text.text = storePeroperties.weaponsPistalItem[indexItem].purchasePrice.ToString();
            buyButton_Obj.SetActive(true); selectButton_Obj.SetActive(false); selectedText_Obj.SetActive(false);
        }
        if (isUnlockItem && isUnselectedItem)
        {
            buyButton_Obj.SetActive(false); selectButton_Obj.SetActive(true); selectedText_Obj.SetActive(false);
        }
        if ((isUnlockItem && isSelectedItem) || (isFree && isSelectedItem))
        {
            buyButton_Obj.SetActive(false); selectButton_Obj.SetActive(false); selectedText_Obj.SetActive(true);
        }
    }
    /// <summary>
    /// Same three checks, read from the male sword keys and prices.
    /// </summary>
    void CheckItemForBuyMaleSwordStatus()
    {
        bool isFree = storePeroperties.weaponsSwordItems[indexItem].isFree;
        bool isLockItem = PlayerPrefs.GetInt("MaleSwordUnlockKey" + indexItem.ToString()) == 0;
        bool isUnselectedItem = PlayerPrefs.GetInt("MaleSwordSelectedKey" + indexItem.ToString()) == 0;
        bool isUnlockItem = PlayerPrefs.GetInt("MaleSwordUnlockKey" + indexItem.ToString()) == 1;
        bool isSelectedItem = PlayerPrefs.GetInt("MaleSwordSelectedKey" + indexItem.ToString()) == 1;

        if (isLockItem && isUnselectedItem)
        {
            buyButton_Text.text = storePeroperties.weaponsSwordItems[indexItem].purchasePrice.ToString();
            buyButton_Obj.SetActive(true); selectButton_Obj.SetActive(false); selectedText_Obj.SetActive(false);
        }
        if (isUnlockItem && isUnselectedItem)
        {
            buyButton_Obj.SetActive(false); selectButton_Obj.SetActive(true); selectedText_Obj.SetActive(false);
        }
        if ((isUnlockItem && isSelectedItem) || (isFree && isSelectedItem))
        {
            buyButton_Obj.SetActive(false); selectButton_Obj.SetActive(false); selectedText_Obj.SetActive(true);
        }
    }
    /// <summary>
    /// Same three checks, read from the female sword keys and prices.
    /// </summary>
    void CheckItemForBuyFemaleSwordStatus()
    {
        bool isFree = storePeroperties.weaponsFemaleSwordItems[indexItem].isFree;
        bool isLockItem = PlayerPrefs.GetInt("FemaleSwordUnlockKey" + indexItem.ToString()) == 0;
        bool isUnselectedItem = PlayerPrefs.GetInt("FemaleSwordSelectedKey" + indexItem.ToString()) == 0;
        bool isUnlockItem = PlayerPrefs.GetInt("FemaleSwordUnlockKey" + indexItem.ToString()) == 1;
        bool isSelectedItem = PlayerPrefs.GetInt("FemaleSwordSelectedKey" + indexItem.ToString()) == 1;

        if (isLockItem && isUnselectedItem)
        {
            buyButton_Text.text = storePeroperties.weaponsFemaleSwordItems[indexItem].purchasePrice.ToString();
            buyButton_Obj.SetActive(true); selectButton_Obj.SetActive(false); selectedText_Obj.SetActive(false);
        }
        if (isUnlockItem && isUnselectedItem)
        {
            buyButton_Obj.SetActive(false); selectButton_Obj.SetActive(true); selectedText_Obj.SetActive(false);
        }
        if ((isUnlockItem && isSelectedItem) || (isFree && isSelectedItem))
        {
            buyButton_Obj.SetActive(false); selectButton_Obj.SetActive(false); selectedText_Obj.SetActive(true);
        }
    }
    /// <summary>
    /// Takes the button list straight from categoryBtn_Obj without refreshing the other cached
    /// fields. It shows every category button and hides both arrows and all three buy/select
    /// widgets, so no item controls stay visible on the store screen.
    /// </summary>
    public void enbleAllCategoryButton()
    {
        categorysButton_Obj = menuManager.categoryBtn_Obj.
            GetComponent<SelectCategory3DButton>().categoryButton_Obj;

        foreach (GameObject obj in categorysButton_Obj)
        {
            obj.SetActive(true);
        }
        menuManager.rightArrowBtn_Obj.SetActive(false);
        menuManager.leftArrowBtn_Obj.SetActive(false);

        buyButton_Obj.SetActive(false); selectButton_Obj.SetActive(false); selectedText_Obj.SetActive(false);
    }
    /// <summary>
    /// Refreshes the cached category data, then hides the category buttons. Both arrows are shown
    /// only in the Customizing state; the Category methods set each arrow from the list bounds.
    /// </summary>
    public void disableAllCategoryButton()
    {
        FindLastButtonSelectedCategory();

        foreach (GameObject obj in categorysButton_Obj)
        {
            obj.SetActive(false);
        }
        if (menuManager.menuStatusType == MenuManager.MenuStatusType.Customizing)
        {
            menuManager.rightArrowBtn_Obj.SetActive(true);
            menuManager.leftArrowBtn_Obj.SetActive(true);
        }
    }
    #endregion

}

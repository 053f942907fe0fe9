/*
 * Persists the chosen character, the weapon IDs and the gold total in PlayerPrefs. Each Save
 * method writes one field under a fixed key. Each Load method reads its key back and falls back to
 * 1 when the key is missing. Start loads gold straight into StoreItemManager's currentAllGold and
 * its label. MenuManager reads characterID, so LoadCharacterID must run before
 * FindPlayerActiveFunction for the saved choice to show.
 */
using UnityEngine;

public class SaveAndLoadManager : MonoBehaviour
{

    public MenuManager menuManager;
    public StoreItemManager storeItemManager;
    /// <summary>
    /// These defaults match the fallback used by the Load methods.
    /// </summary>
    public int characterID = 1, rifleID = 1, uziID = 1, pistalID = 1;

    private void Start()
    {
        LoadAllGold();
    }

    public void SaveItemIdForFirstEnterGame()
    {
        //---saved id---//
        PlayerPrefs.SetInt("CharacterKey", 1);
        PlayerPrefs.SetInt("RifleKey", 1);
        PlayerPrefs.SetInt("UziKey", 1);
        PlayerPrefs.SetInt("PistalKey", 1);
        // The two sword keys are written only here; no other method in this class reads or writes
        // them.
        PlayerPrefs.SetInt("MaleSwordKey", 1);
        PlayerPrefs.SetInt("FemaleSwordKey", 1);
    }

    public void SaveCharacterIDFunction()
    {
        // PlayerPrefs keeps writes in memory until PlayerPrefs.Save is called or the application
        // quits normally.
        PlayerPrefs.SetInt("CharacterKey", characterID);
    }

    public void SaveRifleIDFunction()
    {
        PlayerPrefs.SetInt("RifleKey", rifleID);
    }

    public void SaveUziIDFunction()
    {
        PlayerPrefs.SetInt("UziKey", uziID);
    }

    public void SavePistalIDFunction()
    {
        PlayerPrefs.SetInt("PistalKey", pistalID);
    }

    public void SaveAllGoldFunction()
    {
        // Gold is stored as a float, so LoadAllGold reads it back with GetFloat.
        PlayerPrefs.SetFloat("GoldKey", storeItemManager.currentAllGold);
    }

    public void LoadCharacterID()
    {
        // GetInt would return 0 for a missing key, so this check makes a missing key mean ID 1.
        if (PlayerPrefs.HasKey("CharacterKey"))
        {
            characterID = PlayerPrefs.GetInt("CharacterKey");
        }
        else
        {
            characterID = 1;
        }
    }

    public void LoadRifleID()
    {
        if (PlayerPrefs.HasKey("RifleKey"))
        {
            rifleID = PlayerPrefs.GetInt("RifleKey");
        }
        else
        {
            rifleID = 1;
        }
    }

    public void LoadUziID()
    {
        if (PlayerPrefs.HasKey("UziKey"))
        {
            uziID = PlayerPrefs.GetInt("UziKey");
        }
        else
        {
            uziID = 1;
        }
    }

    public void LoadPistalID()
    {
        if (PlayerPrefs.HasKey("PistalKey"))
        {
            pistalID = PlayerPrefs.GetInt("PistalKey");
        }
        else
        {
            pistalID = 1;
        }
    }

    void LoadAllGold()
    {
        if (PlayerPrefs.HasKey("GoldKey"))
        {
            storeItemManager.currentAllGold = PlayerPrefs.GetFloat("GoldKey");
        }
        else
        {
            // With no saved gold, currentAllGold keeps whatever value StoreItemManager already
            // had.
            print("Not Gold");
        }
        // This runs on both branches, so the label always matches currentAllGold.
        storeItemManager.allGold_Text.text = storeItemManager.currentAllGold.ToString();
    }

}

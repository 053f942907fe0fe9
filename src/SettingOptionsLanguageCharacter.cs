/*
 * Activates either the FA or the EN group of text objects, following the languageType of the
 * MenuManager's settingScript found via the GameController tag; it applies this on start and
 * whenever Setting's LoadTextLanguage calls it.
 */
using UnityEngine;

public class SettingOptionsLanguageCharacter : MonoBehaviour
{

    public GameObject[] faText_Obj;
    public GameObject[] enText_Obj;

    private Setting _setting;
    void Start()
    {
        // With no GameController object, Start returns before _setting is set and the texts keep
        // their scene state.
        if (GameObject.FindWithTag("GameController") == null)
        {
            return;
        }
        
        _setting = GameObject.FindWithTag("GameController").GetComponent<MenuManager>().settingScript;
        LoadLanguageMainMenuCharacter();
    }



    public void LoadLanguageMainMenuCharacter()
    {
        // Deactivating the other group first means an object listed in both arrays ends up active.
        switch (_setting.languageType)
        {
            case Setting.LanguageType.FA:

                foreach (GameObject _go in enText_Obj)
                {
                    _go.SetActive(false);
                }

                foreach (GameObject _go in faText_Obj)
                {
                    _go.SetActive(true);
                }
                break;

            case Setting.LanguageType.EN:

                foreach (GameObject _go in faText_Obj)
                {
                    _go.SetActive(false);
                }

                foreach (GameObject _go in enText_Obj)
                {
                    _go.SetActive(true);
                }
                break;
        }
    }
}

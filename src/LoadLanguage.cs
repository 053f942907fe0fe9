/*
 * Chooses the FA or EN language from a saved setting in Start and writes the matching game-over
 * string into the UI text.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadLanguage : MonoBehaviour
{
    public enum LanguageType { FA, EN }
    public LanguageType languageType;

    #region GameOver

    public Text gameOver_Text;
    public string gameOverStringFA;
    public string gameOverStringEN;
    #endregion

    void Start()
    {
        LoadLanguageSettings();
    }

    void LoadLanguageSettings()
    {
        // An unsaved key reads 0, which selects FA. Any ID other than 0 or 1 leaves languageType
        // at its Inspector value, and the text still follows that value.
        int languageID = PlayerPrefs.GetInt("LanguageSettingKey", 0);

        switch (languageID)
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

    void LoadTextLanguage()
    {
        switch (languageType)
        {
            case LanguageType.FA:
                gameOver_Text.text = gameOverStringFA;
                break;
            case LanguageType.EN:
                gameOver_Text.text = gameOverStringEN;
                break;
        }
    }
}

/*
 * Button handlers that open one of two configurable URLs through the platform's default handler.
 */
using UnityEngine;

public class InstagramURL : MonoBehaviour
{
    public string solroVoURL;
    public string tortaLorURL;
    public void OpenSolroVoInstagramURL_Btn()
    {
        Application.OpenURL(solroVoURL);
    }

    public void OpenTortaLorInstagramURL_Btn()
    {
        Application.OpenURL(tortaLorURL);
    }
}

/*
 * Chooses between tutorial play and wave play from the saved tutorial flag; GameController.Awake
 * calls it once. An unset key reads 0, which means tutorial mode. When the flag is done, it
 * enables the wave manager and the HUD objects and hides the tutorial manager; otherwise it does
 * the reverse.
 */
using UnityEngine;

public class TutorialModAndWaveManager : MonoBehaviour
{
    public GameObject waveManager_Obj, tutorialModManager_Obj;


    public GameObject[] allHUD_Obj; 
    
    public bool isCheckTutorialModDone;

    public void CheckForTutorialModCompleteFunction()
    {
        // Values other than 0 or 1 leave isCheckTutorialModDone at its Inspector value.
        switch(PlayerPrefs.GetInt("TutorialModCompleteKey"))
        {
            case 0:
                isCheckTutorialModDone = false;
            break;

            case 1:
                isCheckTutorialModDone = true;
            break;
        }


        if(isCheckTutorialModDone)
        {
            tutorialModManager_Obj.SetActive(false);
            waveManager_Obj.SetActive(true); 

            foreach(var v in allHUD_Obj)
            {
                v.SetActive(true);
            }
        }

        else
        {
            waveManager_Obj.SetActive(false);
            tutorialModManager_Obj.SetActive(true);
            
            foreach(var v in allHUD_Obj)
            {
                v.SetActive(false);
            }
        }
    }
}

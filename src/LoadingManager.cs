/*
 * Runs a timed loading screen: on start it reads the saved character choice, shows and clones the
 * matching character sprite, and schedules the next scene. Every frame it then scrolls that clone
 * and the background. Start must create the clone before Update moves it. After the delay, the
 * scene whose build index is in the static indexScene is loaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingManager : MonoBehaviour
{
    public enum PlayerType
    {
        MaleCharacter,
        FemaleCharacter
    }
    public PlayerType playerType;

    [Header("Refrence")]
    public GameObject backgroundSprite_Obj;
    public GameObject[] characterSprites_Obj;
    public Transform[] characterSpritePos;

    [Header("Variable")]
    public float moveSpeedCharacterSprite = 0.1f;
    public float moveSpeedBackgroundSprite = 0.1f;
    public float getNextSceneTimer = 5f;

    private GameObject ActiveCharacterSprite_Obj;

    /// <summary>
    /// Public and static, so one value is shared by all instances; it is read only when the timer
    /// fires.
    /// </summary>
    public static int indexScene = 1;

    private void Start() 
    {
        // Resets time scale to 1, because both the Invoke delay and the deltaTime-based movement
        // stall at scale zero.
        Time.timeScale = 1;
        
        int playerTypeIndex;

        if(PlayerPrefs.HasKey("CharacterKey"))
        {
            playerTypeIndex = PlayerPrefs.GetInt("CharacterKey");
        }else
        {
            // A missing key counts as 1, the male character; CreatCharacterSprite repeats this
            // fallback.
            playerTypeIndex = 1;
        }

        switch(playerTypeIndex)
        {
            case 1:
                playerType = PlayerType.MaleCharacter;
            break;

            case 2:
                playerType = PlayerType.FemaleCharacter;
            break;
        }

        CheckPlayerActive();
        // GetNextScene is called by name after getNextSceneTimer seconds, 5 by default.
        Invoke("GetNextScene",getNextSceneTimer);
    }
    private void Update() 
    {
        MovingCharacterSprite();
        MovingBackgroundSprite();
    }

    private void GetNextScene()
    {
        SceneManager.LoadScene(indexScene);
    }

    private void CheckPlayerActive()
    {
        switch(playerType)
        {
            case PlayerType.MaleCharacter:
                characterSprites_Obj[0].SetActive(true);
                break;
            
            case PlayerType.FemaleCharacter:
                characterSprites_Obj[1].SetActive(true);
                break;
        }

        CreatCharacterSprite();
    }

    private void CreatCharacterSprite() 
    {

        int index;

        if(PlayerPrefs.HasKey("CharacterKey"))
        {
            index = PlayerPrefs.GetInt("CharacterKey");
        }else
        {
            index = 1;
        }
        // Saved values start at 1 and arrays at 0: key 2 becomes index 1, so the clone is made
        // from characterSprites_Obj[1] at characterSpritePos[1].
        index--;

        ActiveCharacterSprite_Obj = Instantiate(characterSprites_Obj[index],characterSpritePos[index].position,characterSpritePos[index].rotation);
    }

    private void MovingCharacterSprite()
    {
        // Translate uses local space by default, so the clone moves along its own right axis.
        ActiveCharacterSprite_Obj.transform.Translate(Vector3.right * moveSpeedCharacterSprite * Time.deltaTime);
    }

    private void MovingBackgroundSprite()
    {
        backgroundSprite_Obj.transform.Translate(Vector3.forward * moveSpeedBackgroundSprite * Time.deltaTime);
    } 
}

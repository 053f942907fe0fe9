/*
 * Spawns the saved character at this object's pose, disables its RotateCharacter component and
 * fires its Animator's Dead trigger.
 */
using UnityEngine;

public class GameOverSceneLoadManager : MonoBehaviour
{
    public enum CharacterType { MaleCharacter, FemaleCharacter }
    public CharacterType characterType;

    public GameObject[] characters_Obj;

    public int characterID;
    public void LoadCharacter()
    {
        // IDs are 1-based: ID 1 male uses characters_Obj[0], ID 2 female uses characters_Obj[1]. An
        // unsaved key reads 1, the male.
        characterID = PlayerPrefs.GetInt("CharacterKey", 1);
        // IDs other than 1 or 2 leave characterType as it was, but the ID is still used as the
        // index below.
        switch (characterID)
        {
            case 1:
                characterType = CharacterType.MaleCharacter;
                break;
            case 2:
                characterType = CharacterType.FemaleCharacter;
                break;
        }
        // The character is spawned at this object's position and rotation, with no parent.
        GameObject selectCharacter = Object.Instantiate(characters_Obj[characterID - 1], transform.position, transform.rotation);
        RotateCharacter rotateCharacter = selectCharacter.GetComponent<RotateCharacter>();
        rotateCharacter.enabled = false;
        Animator animator = selectCharacter.GetComponent<Animator>();
        animator.SetTrigger("Dead");
    }
}

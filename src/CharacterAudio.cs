/*
 * Plays one random walking clip per WalkingSoundEvent call while movement input is held;
 * StartFunction must run first.
 */
using UnityEngine;

public class CharacterAudio : MonoBehaviour
{
    public GameController gameController;
    public AudioClip[] walkClip;
    AudioSource audioSource;
    public void StartFunction()
    {
        audioSource = GetComponent<AudioSource>();
        gameController = GameObject.FindWithTag("GameController").GetComponent<GameController>();
    }
    public void WalkingSoundEvent()
    {
        float inputX = gameController.inputManager.axisHorizontal;
        float inputZ = gameController.inputManager.axisVertical;
        Vector3 walkingVec = new Vector3(inputX, 0, inputZ);
        if (walkingVec.magnitude >= 0.1f)
        {
            // Random.Range with int bounds excludes the maximum, so the index stays inside
            // walkClip.
            int randomWalk = Random.Range(0, walkClip.Length);
            audioSource.PlayOneShot(walkClip[randomWalk]);
        }
    }

}

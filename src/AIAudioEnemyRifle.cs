/*
 * Plays the rifle enemy's shot and reload sounds through one AudioSource. ShootSoundFunction is
 * reached both from the per-frame UpdateFunction and directly from each fired shot. Its own
 * nextRate timer, spaced by the attack script's fireRate, keeps those two paths from playing more
 * than one shot sound per interval.
 */
using UnityEngine;

public class AIAudioEnemyRifle : MonoBehaviour
{
    public AudioClip shootClip;
    public AudioClip reloadClip;
    [Header("[- AIMovementEnemyRifle.cs -]")]
    public AIMovementEnemyRifle aIMovementEnemyRifle;
    [Header("[- AIAttackEnemyRifle.cs -]")]
    public AIAttackEnemyRifle aIAttackEnemyRifle;
    [Header("[- AIEnemyRifleReload.cs -]")]
    public AIEnemyRifleReload aIEnemyRifleReload;

    private AudioSource audioSource;
    private float nextRate;


    public void StartFunction()
    {
        audioSource = GetComponent<AudioSource>();
    }


    public void UpdateFunction()
    {
        ShootSoundFunction();
    }
    // Attack Point
    public void ShootSoundFunction()
    {
        if (!aIEnemyRifleReload.isCheckReload && aIMovementEnemyRifle.isCheckAttack && Time.time >= nextRate)
        {
            nextRate = aIAttackEnemyRifle.fireRate + Time.time;

            audioSource.clip = shootClip;
            audioSource.PlayOneShot(shootClip);
        }
    }
    // Animation Event In Reload Animation
    public void ReloadSoundFunction()
    {
        audioSource.PlayOneShot(reloadClip);
    }
}

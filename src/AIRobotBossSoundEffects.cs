/*
 * Plays the boss's sounds through two sources. Footsteps and gun destruction use walkAudioSource,
 * and weapon shots use handAudioSource. PlayOneShot lets clips overlap instead of cutting each
 * other off. ExplosionPlayAudioFunction spawns an explosion object at a given transform and
 * removes that copy after destroyTimer.
 */
using UnityEngine;

public class AIRobotBossSoundEffects : MonoBehaviour
{
    //References
    public AIRobotBossAttack aIRobotBossAttack;

    public AudioClip walkingClip, destroyHandClip;
    public AudioSource walkAudioSource, handAudioSource;
    
    [Header("Mini Gun")]
    public AudioClip shootSoundEffect_MiniGun;

    [Header("Rocket Launcher")]
    public AudioClip shootSoundEffect_RocketLauncher;

    [Header("Explosion")]
    public GameObject audioExplosion_Obj;
    public AudioClip explosionClip;
    public AudioSource explosionAudioSource;
    public float destroyTimer;

    /// <summary>
    /// Animation Event
    /// </summary>
    public void WalkingSoundEffectEvent()
    {
        walkAudioSource.PlayOneShot(walkingClip);
    }

    public void PlayShootSoundEffect_MiniGun()
    {
        handAudioSource.PlayOneShot(shootSoundEffect_MiniGun);
    }

    public void PlayShootSoundEffect_RocketLauncher()
    {
        handAudioSource.PlayOneShot(shootSoundEffect_RocketLauncher);
    }

    public void destroyHandSoundFunction()
    {
        walkAudioSource.PlayOneShot(destroyHandClip);
    }

    //any Damage
    public void ExplosionPlayAudioFunction(Transform tr)
    {
        var explosionAudioClone = Instantiate(audioExplosion_Obj, tr.position, Quaternion.identity);

        audioExplosion_Obj.SetActive(true);

        // The clip plays on the assigned explosionAudioSource, not on the spawned copy.
        explosionAudioSource.PlayOneShot(explosionClip);

        Destroy(explosionAudioClone, destroyTimer);
    }
}

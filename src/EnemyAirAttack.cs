/*
 * Handles the flying enemy's attack once it is in range: a masked linecast from eyes to the target
 * decides between firing and moving closer. Shots come every attackBreak seconds and spawn one
 * bullet at each shoot point, while GFXTransform turns toward the target. StartFunction copies the
 * target from EnemyAirMovment, so that script must start first.
 */
using UnityEngine;

public class EnemyAirAttack : MonoBehaviour
{
    public float attackBreak = 3.0f;
    public float turnSmooth = 0.1f;

    public LayerMask playerLayer;
    [Header("[- EnemyAirMovment.cs -]")]
    public EnemyAirMovment enemyAirMovment;
    [Header("[- AudioClip -]")]
    public AudioClip shootClip;
    private AudioSource _audioSource;
    [Header("[- Transform -]")]
    public GameObject bullet_Obj;
    public Transform eyes;
    public Transform[] shootPoints;
    public Transform GFXTransform;
    private Transform target;
    private float nextShoot;
    RaycastHit hit;
    public GameObject bulletClone;

    public void StartFunction()
    {
        target = enemyAirMovment.target;
        _audioSource = GetComponent<AudioSource>();
    }

    public void CanAttackFunction()
    {
        Debug.DrawLine(eyes.position, target.position, Color.red);

        // No hit on playerLayer does nothing this frame; a hit on anything else resumes moving.
        if (Physics.Linecast(eyes.position, target.position, out hit, playerLayer))
        {
            if (hit.collider.CompareTag("Player") || hit.collider.gameObject.CompareTag("Shiled"))
            {
                FireFunction();

                FaceTargetFunction();
            }
            else
            {
                enemyAirMovment.MoveFunction();
            }
        }
    }

    private void FireFunction()
    {
        if (Time.time >= nextShoot)
        {
            _audioSource.PlayOneShot(shootClip);
            nextShoot = Time.time + attackBreak;

            CreatBulletFunction();
        }
    }

    private void CreatBulletFunction()
    {
        foreach (var shootPoint in shootPoints)
        {
            // bulletClone holds only the last bullet spawned in this loop.
            bulletClone = Instantiate(bullet_Obj, shootPoint.position, shootPoint.rotation);
            bulletClone.SetActive(true);
        }
    }

    private void FaceTargetFunction()
    {
        Quaternion lookOnLook = Quaternion.LookRotation(target.position - GFXTransform.position);
        // With turnSmooth 0.1, each call covers a tenth of the remaining angle, regardless of
        // frame time.
        GFXTransform.rotation = Quaternion.Slerp(GFXTransform.rotation, lookOnLook, turnSmooth);
    }
}

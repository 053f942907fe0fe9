/*
 * After the boss dies, a detached body part settles on its first contact with either of the first
 * two environment tags. It then turns off its collider and freezes its Rigidbody. Any collision
 * after death schedules the object's removal after destroyTimer.
 */
using UnityEngine;

public class AIRobotBossDisableBodyCollider : MonoBehaviour
{

    public string[] envirmentTag;

    public float destroyTimer = 3.0f;
    public AIHealthEnemy aiHealthEnemy;
    public MeshCollider _meshCollider;
    public Rigidbody _rigidbody;

    void OnCollisionEnter(Collision col)
    {
        if (aiHealthEnemy.isDead)
        {
            // Reads indices 0 and 1, so envirmentTag needs at least two entries.
            if (col.gameObject.CompareTag(envirmentTag[0]) || col.gameObject.CompareTag(envirmentTag[1]))
            {
                print("Dead");
                _meshCollider.enabled = false;
                _rigidbody.isKinematic = true;
            }

            Destroy(gameObject, destroyTimer);
        }
    }
}

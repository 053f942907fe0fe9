/*
 * Moves a projectile and resolves what it touches. It pushes itself along its facing while at
 * rest, damages the player's health on contact, and destroys itself on most other hits or when its
 * timer runs out.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public GameController gameController;
    public CharacterHealth characterHealth;
    public float bulletDestroyTimer = 4;
    public int powerHit = 5;
    public float bulletSpeed = 1000;
    

    Transform tr;
    Rigidbody rig;

    public void Start()
    {
        tr = GetComponent<Transform>();
        rig = GetComponent<Rigidbody>();
        gameController = GameObject.FindWithTag("GameController").GetComponent<GameController>();
        characterHealth = gameController.player_Obj.GetComponent<CharacterHealth>();
        Destroy(gameObject, bulletDestroyTimer);
    }

    private void FixedUpdate()
    {
        BulletMoveFunction();
    }

    void BulletMoveFunction()
    {
        // Force is added only while the body stands still, and it is scaled by the fixed step:
        // bulletSpeed 1000 with a 0.02 s step gives a force of 20.
        if (rig.velocity.Equals(Vector3.zero))
        {
            rig.AddForce(tr.transform.forward * bulletSpeed * Time.fixedDeltaTime);
        }
    }

    private void OnTriggerEnter(Collider colEnterBullet)
    {
        // Other bullets are ignored and enemies are passed through, while shields, the player and
        // anything else destroy it.
        if(colEnterBullet.gameObject.CompareTag("Bullet"))
        {
            return;
        }
        if (colEnterBullet.gameObject.CompareTag("Shiled"))
        {
            DestroyFunction();
        }
        if (colEnterBullet.gameObject.CompareTag("Player"))
        {
            characterHealth.PlayerHit(powerHit);
            DestroyFunction();
            return;
        }
        if (!colEnterBullet.gameObject.CompareTag("Enemy"))
        {
            DestroyFunction();
        }
    }

    void DestroyFunction()
    {
        Destroy(gameObject);
    }
}

/*
 * Sword hitbox that deals damage on trigger contact, with animation events turning its box
 * collider on and off.
 */
using UnityEngine;

public class SwordAttack : MonoBehaviour
{
    public WeaponProperties _properties;
    public int powerDamage = 10;
    BoxCollider swordBoxCollider;
    public GameObject slashSword_Obj;

    private void Start()
    {
        swordBoxCollider = GetComponent<BoxCollider>();
    }

    public void ActiveColliderSwordEvent()
    {
        swordBoxCollider.enabled = true;
    }

    public void DisableColliderSwordEvent()
    {
        swordBoxCollider.enabled = false;
    }
    private void OnTriggerEnter(Collider triggerEnter)
    {
        print("Trigger");
        // Damages the enemy through its AIHealthEnemy component, then disables the box until
        // ActiveColliderSwordEvent enables it again.
        if (triggerEnter.gameObject.CompareTag("Enemy"))
        {

            print("Sword Hit");
            triggerEnter.gameObject.GetComponent<AIHealthEnemy>().HealthHit(powerDamage);
            swordBoxCollider.enabled = false;
        }
        // Boss-tagged targets take the same damage through AIGetHealth instead.
        if (triggerEnter.gameObject.CompareTag("EnemyRobotBoss"))
        {
            print("Sword Hit");
            triggerEnter.gameObject.GetComponent<AIGetHealth>().GetHelthFunction(powerDamage);
            swordBoxCollider.enabled = false;
        }
    }
}

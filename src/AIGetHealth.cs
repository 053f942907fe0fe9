/*
 * Forwards damage from an animation event to AIHealthEnemy.HealthHit.
 */
using UnityEngine;

public class AIGetHealth : MonoBehaviour
{
    // Animation Event 
    public AIHealthEnemy aIHealthEnemy;

    public void GetHelthFunction(int damage)
    {
        aIHealthEnemy.HealthHit(damage);
    }
}

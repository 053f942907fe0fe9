/*
 * Once the health script reports death, spawns the death particle at the graphics' position for
 * destroyTimer seconds and destroys this object.
 */
using UnityEngine;

public class EnemyAirDieEffect : MonoBehaviour
{
    public float destroyTimer = 4.0f;

    [Header("[- AIHealthEnemy.cs -]")]
    public AIHealthEnemy aIHealthEnemy;
    [Header("[- References -]")]
    public GameObject deadParticle_Obj;
    public Transform enemyAirGFX;

    public void UpdateFunction() 
    { 
        DeadParitcleFunction();
    }

    public void DeadParitcleFunction() 
    { 
        if(aIHealthEnemy.isDead) 
        { 
            // Without a particle prefab the object is still destroyed.
            if(deadParticle_Obj != null) 
            {
                // The particle is created without a parent, so it stays after the enemy is
                // destroyed.
                var particle_Stan = Instantiate(deadParticle_Obj, enemyAirGFX.position, Quaternion.identity);
                particle_Stan.SetActive(true);
                Destroy(particle_Stan, destroyTimer);
            }

            Destroy(gameObject);
        }
    }

}

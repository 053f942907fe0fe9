/*
 * Runs the flying enemy's parts in a fixed order. Movement starts before attack, so the attack can
 * copy the movement script's target. Each frame, movement and health update first, then the death
 * check may destroy the object.
 */
using UnityEngine;

public class EnemyAirController : MonoBehaviour
{
    [Header("[- EnemyAirMovment.cs -]")]
    public EnemyAirMovment enemyAirMovment;
    [Header("[- AIHealthEnemy.cs -]")]
    public AIHealthEnemy aIHealthEnemy;
    [Header("[- EnemyAirAttack.cs -]")]
    public EnemyAirAttack enemyAirAttack;
    [Header("[- EnemyAirDieEffect.cs -]")]
    public EnemyAirDieEffect enemyAirDieEffect;


    #region - MonoBehaviour -

    private void Start() 
    {
        enemyAirMovment.StartFunction();
        aIHealthEnemy.StartFunction();

        enemyAirAttack.StartFunction();
    }

    private void Update() 
    { 
        enemyAirMovment.UpdateFunction();
        aIHealthEnemy.UpdateFunction();

        enemyAirDieEffect.DeadParitcleFunction();
    }
    #endregion
}

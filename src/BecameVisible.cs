/*
 * Removes a dead rifle enemy only once its renderer leaves every camera's view. An enemy that dies
 * while visible stays until then.
 */
using UnityEngine;

public class BecameVisible : MonoBehaviour
{
    [Header("[- AIHealthEnemy.cs -]")]
    public AIHealthEnemy aIHealthEnemy;
    [Header("[- References -]")]
    public GameObject enemyRifle_Obj;

    #region - MonoBehaviour -

    private void OnBecameInvisible()
    {
        if(aIHealthEnemy.isDead == true) 
        { 
            Destroy(enemyRifle_Obj);
        }
    }
    #endregion
}

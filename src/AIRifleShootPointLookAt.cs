/*
 * Points this object at the GameController's target each time it is updated; AIRifleController
 * updates it only while the enemy is alive.
 */
using UnityEngine;

public class AIRifleShootPointLookAt : MonoBehaviour
{
    public GameController gameController;
    private Transform tr;

    public void StartFunction() 
    { 
        tr = GetComponent<Transform>();
        gameController = GameObject.FindWithTag("GameController").GetComponent<GameController>();
    }

    public void UpdateFunction() 
    { 
        ShootPointLookAtFunction();
    }

    private void ShootPointLookAtFunction() 
    { 
        tr.transform.LookAt(gameController.targetEnemy);
    }

}

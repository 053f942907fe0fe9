/*
 * Turns each transform in shootPointsTr fully toward the target every frame. Start reads the
 * target from the GameController once and keeps it.
 */
using UnityEngine;

public class LookAtShootPoint : MonoBehaviour
{
    [Header("[- GameController.cs -]")]
    public GameController gameController;
    [Header("[- References -]")]
    public Transform target;
    public Transform[] shootPointsTr;

    #region - MonoBehaviour -

    private void Start()
    {
        gameController = GameObject.FindWithTag("GameController").GetComponent<GameController>();
        target = gameController.targetEnemy;
    }

    private void Update() 
    { 
        LookAtAxisX();
    }

    #endregion


    private void LookAtAxisX()
    {
        foreach (var shootPoint in shootPointsTr)
        {
            shootPoint.LookAt(target.position);
        }
    }
}

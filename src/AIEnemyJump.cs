/*
 * Sets isJump from a linecast between the enemy and linecastJump_Tr; the animation scripts read
 * this flag.
 */
using UnityEngine;

public class AIEnemyJump : MonoBehaviour
{
    public Transform linecastJump_Tr;
    [Header("[- References -]")] 
    public float jumpDistance;
    public bool isJump;

    private Transform _transform;
    private float distance;

    public void StartFunction() 
    { 
        _transform = GetComponent<Transform>();
    }

    public void UpdateFunction() 
    { 
        JumpFunction();
    }

    private void JumpFunction() 
    {
        RaycastHit hit;

        // When the line hits nothing, isJump keeps its last value. With jumpDistance 2, a hit 3
        // units away sets it true and a hit 1 unit away sets it false.
        if(Physics.Linecast(_transform.position, linecastJump_Tr.position, out hit)) 
        { 
            distance = Vector3.Distance(_transform.position, hit.point);

            if(distance >= jumpDistance) 
            {
                isJump = true;
            }
            else
            {
                isJump = false;
            }
        }
    }
}

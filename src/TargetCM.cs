/*
 * Asset with two camera target offsets, one for idle and one for aiming.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "targetCamera")]
public class TargetCM : ScriptableObject
{
    public Vector3 idlePos;
    public Vector3 aimPos;
}

/*
 * Component holding editable aim and idle position and rotation vectors, with no behavior of its
 * own.
 */
using UnityEngine;

public class Test : MonoBehaviour
{

    public Vector3 aimPos;
    public Vector3 aimRot;

    public Vector3 idlePos;
    public Vector3 idleRot;
}

/*
 * Spins the object around its own up axis at rotateSpeed degrees per second whatever the frame
 * rate; at 5 and 60 fps that is about 0.083 degrees per frame.
 */
using UnityEngine;

public class WindTurbineRotation : MonoBehaviour
{
    [SerializeField]
    private float rotateSpeed = 5;

    Transform tr;

    void Start()
    {
        tr = GetComponent<Transform>();
    }
    private void Update()
    {
        float angle = rotateSpeed * Time.deltaTime;
        tr.Rotate(Vector3.up * angle);
    }
}

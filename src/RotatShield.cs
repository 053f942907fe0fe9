/*
 * Spins its object about the local x axis every frame, at rotatSpeed degrees per second regardless
 * of frame rate.
 */
using UnityEngine;

public class RotatShield : MonoBehaviour
{
    public float rotatSpeed = 2f;
    Transform tr;

    private void Awake()
    {
        tr = GetComponent<Transform>();
    }

    private void Update()
    {
        RotationShield();
    }

    void RotationShield()
    {
        tr.Rotate(Vector3.right * rotatSpeed * Time.deltaTime);
    }
}

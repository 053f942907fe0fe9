/*
 * Turns this object each frame toward the main camera, easing rather than snapping.
 */
using UnityEngine;

public class LookAt : MonoBehaviour
{
    public Camera _mainCamera;
    private Transform _transform;

    public float rotateSpeed = 5f;

    private void Start() 
    {
        _transform = GetComponent<Transform>();
        _mainCamera = Camera.main;
    }
    private void Update() 
    {
        LookToCamera();
    }

    private void LookToCamera()
    {
        Quaternion _lookRotation = Quaternion.LookRotation(_mainCamera.transform.position - _transform.position,Vector3.up);
        // Each frame moves a fraction of the remaining angle, e.g. 5 × 0.02 = 0.1 at 50 fps.
        _transform.rotation = Quaternion.Slerp(_transform.rotation,_lookRotation,rotateSpeed * Time.deltaTime);
    }
}

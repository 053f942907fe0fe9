/*
 * Spins this UI element continuously about its z axis at rotationSpeed degrees per second.
 */
using UnityEngine;

public class RotationCircleLoading : MonoBehaviour
{
    private RectTransform _rectTransform;

    public float rotationSpeed = 2f;

    void Start()
    {
        _rectTransform = GetComponent<RectTransform>();
    }
    void Update()
    {
        RotationCircle();
    }

    private void RotationCircle()
    {
        _rectTransform.Rotate(Vector3.forward * rotationSpeed * Time.deltaTime);
    }
}

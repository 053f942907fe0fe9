/*
 * Forces the attached camera's aspect ratio to 2:1 once, at startup.
 */
using UnityEngine;
using UnityEngine.UI;

public class AspectSet : MonoBehaviour
{
    Camera _camera;

    void Start()
    {
        _camera = GetComponent<Camera>();
        _camera.aspect = 2f;
    }
}

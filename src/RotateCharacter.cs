/*
 * Spins the object around its local Y axis while the mouse drags over it, unless categoryIsActive
 * is set, easing the rotation toward an accumulated angle and clearing MenuManager's
 * isResetRotatePlayer on each drag frame.
 */
using UnityEngine;

public class RotateCharacter : MonoBehaviour
{
    #region Attribute

    [SerializeField] private float smoothSpeed = 10.0f;
    [SerializeField] private float speedRotation = 10.0f;

    private MenuManager _menuManager;

    public float angle = 0;

    public bool categoryIsActive;

  

    #endregion


   
    void Start()
    {

        _menuManager = GameObject.FindWithTag("GameController").GetComponent<MenuManager>();
    }
 
   
 
    void OnMouseDrag()
    {
        if (categoryIsActive) {
            return;
        }

        
        float _rotY = Input.GetAxis("Mouse X");


        // Example: Mouse X 2, speedRotation 10 and a 0.02 s frame subtract 0.4 degrees, so
        // dragging right lowers angle.
        angle = angle - _rotY * speedRotation * Time.deltaTime;

        Quaternion newRot = Quaternion.Euler(0, angle, 0);
        transform.localRotation = Quaternion.Lerp(transform.localRotation, newRot, smoothSpeed * Time.deltaTime);

        _menuManager.isResetRotatePlayer = false;
    }
}

/*
 * Eases the free-look camera's field of view toward a narrow aiming value or a wider default every
 * frame, after Start points the camera's follow and look-at targets at a scene object found by
 * name.
 */
using Cinemachine;
using UnityEngine;

public class CMAiming : MonoBehaviour
{
    public CinemachineFreeLook cmNormal;
    public InputManager inputManager;
    public CharacterStatus characterStatus;
    public Transform targetCamera;

    public float maxAim = 17.0f;
    public float speedSmoothFieldOfView = 0.06f;
    public bool isCheckAimDebug;
    public void Start()
    {
        targetCamera = GameObject.Find("TargetCamera").GetComponent<Transform>();
        cmNormal.LookAt = targetCamera;
        cmNormal.Follow = targetCamera;
    }
    private void Update()
    {
        Aiming();
    }
    public void Aiming()
    {

        if (characterStatus.isAiming == true || isCheckAimDebug == true)
        {
            // The lerp moves a fixed fraction each frame, not scaled by time. At 0.06, a view of
            // 40 moves 1.38 toward 17 in one frame, so zoom speed depends on frame rate.
            cmNormal.m_Lens.FieldOfView = Mathf.Lerp(cmNormal.m_Lens.FieldOfView, maxAim, speedSmoothFieldOfView);
        }
        else
        {
            cmNormal.m_Lens.FieldOfView = Mathf.Lerp(cmNormal.m_Lens.FieldOfView, 40, speedSmoothFieldOfView);

        }
    }
    void CameraAxisFunction()
    {
        cmNormal.m_YAxis.m_InputAxisValue = inputManager.axisMouseY;
        cmNormal.m_XAxis.m_InputAxisValue = inputManager.axisMouseX;
    }
}

/*
 * Samples Control Freak 2 input into public fields on each UpdateFunction call, which
 * GameController.Update makes every frame; other scripts read these fields instead of polling. The
 * look axes are also pushed straight into the Cinemachine FreeLook camera. Every key field holds a
 * GetKeyDown result, true only on the frame the key goes down, and that includes r_Button and
 * q_Button.
 */
using ControlFreak2;
using UnityEngine;
using Cinemachine;
using UnityEngine.UI;

public class InputManager : MonoBehaviour
{
    [Header("Refrence")]
    public CinemachineFreeLook cmFreeLook;

    [Header("InputMouse")]
    public bool leftMouseButtonDown;
    public bool leftMouseButton;
    public bool rightMouseButton;
    public bool rightMouseButtonDown;

    [Header("InputButtonKeyboard")]
    public bool r_Button;
    public bool q_Button , f_ButtonDown, i_ButtonDown, p_ButtonDown, alpha1, alpha2, alpha3;

    [Header("SpaceButton")]
    public bool space_ButtonDown;

    [Header("InputAxis")]
    public float axisVertical;
    public float axisHorizontal;
    public float axisMouseY;
    public float axisMouseX;

    public void UpdateFunction()
    {
        InputAxis();
        InputMouse();
        InputButtonKeyboard();
    }

    private void InputAxis()
    {
        axisVertical = CF2Input.GetAxis("Vertical");
        axisHorizontal = CF2Input.GetAxis("Horizontal");
        axisMouseY = CF2Input.GetAxis("Mouse Y");
        axisMouseX = CF2Input.GetAxis("Mouse X");

        // The raw axis values become the FreeLook input; how far they turn the camera depends on
        // m_MaxSpeed, which LoadSettingsDataInGameScene sets each frame.
        cmFreeLook.m_YAxis.m_InputAxisValue = axisMouseY;
        cmFreeLook.m_XAxis.m_InputAxisValue = axisMouseX;
    }

    private void InputMouse()
    {
        // Down flags hold only for the press frame; the plain flags stay true while held.
        leftMouseButtonDown = CF2Input.GetMouseButtonDown(0);
        leftMouseButton = CF2Input.GetMouseButton(0);
        rightMouseButton = CF2Input.GetMouseButton(1);
        rightMouseButtonDown = CF2Input.GetMouseButtonDown(1);
    }

    private void InputButtonKeyboard()
    {
        r_Button = CF2Input.GetKeyDown(KeyCode.R);
        q_Button = CF2Input.GetKeyDown(KeyCode.Q);
        f_ButtonDown = CF2Input.GetKeyDown(KeyCode.F);
        i_ButtonDown = CF2Input.GetKeyDown(KeyCode.I);
        p_ButtonDown = CF2Input.GetKeyDown(KeyCode.P);

        alpha1 = CF2Input.GetKeyDown(KeyCode.Alpha1);
        alpha2 = CF2Input.GetKeyDown(KeyCode.Alpha2);
        alpha3 = CF2Input.GetKeyDown(KeyCode.Alpha3);
        space_ButtonDown = CF2Input.GetKeyDown(KeyCode.Space);

    }
}

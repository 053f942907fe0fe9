// Stand-ins for the outside packages the game uses (not their code): Cinemachine's cameras keep
// what they are given and do not move the camera; ControlFreak2's touch input answers from
// UnityEngine.Input, where the touch controls' keys and axes arrive; FXV's demo shield effect is
// switched on and off.
using System;
using UnityEngine;

namespace Cinemachine
{
    [Serializable]
    public class LensSettings
    {
        public float FieldOfView = 40;
    }

    [Serializable]
    public class AxisState
    {
        public float m_InputAxisValue;
        public float m_MaxSpeed;
    }

    public class CinemachineFreeLook : MonoBehaviour
    {
        public Transform LookAt, Follow;
        public LensSettings m_Lens = new LensSettings();
        public AxisState m_XAxis = new AxisState(), m_YAxis = new AxisState();
    }

    public class CinemachineVirtualCamera : MonoBehaviour
    {
        public Transform LookAt, Follow;
    }

    public class CinemachineImpulseSource : MonoBehaviour
    {
        public int impulseCount;
        public void GenerateImpulse() => impulseCount++;
    }
}

namespace ControlFreak2
{
    public static class CF2Input
    {
        public static float GetAxis(string name) => Input.GetAxis(name);
        public static bool GetKeyDown(KeyCode key) => Input.GetKeyDown(key);
        public static bool GetMouseButton(int button) => Input.GetMouseButton(button);
        public static bool GetMouseButtonDown(int button) => Input.GetMouseButtonDown(button);
    }
}

namespace FXV
{
    /// <summary>The shield effect: starts on; TurnOnOff flips it and the collider on its object.</summary>
    public class FXVDemoMobile : MonoBehaviour
    {
        public bool isOn = true;

        public void TurnOnOff()
        {
            isOn = !isOn;
            var shield = GetComponent<Collider>();
            if (shield != null) shield.enabled = isOn;
        }
    }
}

/*
 * Fires a Cinemachine impulse; Shake needs StartFunction to fetch the sibling source first.
 */
using Cinemachine;
using UnityEngine;

public class CMShaking : MonoBehaviour
{
    public CinemachineImpulseSource impuls;

    public void StartFunction()
    {
        impuls = GetComponent<CinemachineImpulseSource>();
    }
    public void Shake()
    {
        impuls.GenerateImpulse();
    }
}

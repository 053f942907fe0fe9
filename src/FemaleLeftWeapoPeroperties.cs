/*
 * Exposes a WeaponProperties reference and a fire ParticleSystem as inspector-set fields.
 */
using UnityEngine;

public class FemaleLeftWeapoPeroperties : MonoBehaviour
{
    public WeaponProperties _properties;
    public ParticleSystem fireParticle;
}

/*
 * Holds impact-effect and bullet-hole prefabs for ground and iron surfaces, assigned in the
 * Inspector.
 */
using UnityEngine;

public class RefrenceToBulletHolse : MonoBehaviour
{
    [Header("Ground")]
    public GameObject impackDirt;
    public GameObject[] groundBulletHolse;

    [Header("Iron")]
    public GameObject impackIron;
    public GameObject[] ironBulletHolse;
}

/*
 * Holds inspector-assigned body transforms and a category button object for other components.
 */
using UnityEngine;

public class RefrenceToParentGuns : MonoBehaviour
{
    public Transform spine1;
    public Transform righttHand;
    public Transform leftHand;
    public Transform righttLeg;
    public GameObject categoryCharacterButton_Obj;
}

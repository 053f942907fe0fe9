/*
 * Works as a kill volume: any object tagged "Player" entering it takes a fixed 100000 damage.
 */
using UnityEngine;

public class DeadTrigger : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            other.gameObject.GetComponent<CharacterHealth>().PlayerHit(100000);
        }
    }
}

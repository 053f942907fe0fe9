/*
 * Turns a sword's trigger contact with the player into damage. On entry it calls PlayerHit with
 * the attack component's powerHit and disables its own collider, so each swing hurts once until
 * the attack re-arms it. Start caches the player's CharacterHealth and the BoxCollider that the
 * attack script toggles.
 */
using UnityEngine;

public class AISwordCollider : MonoBehaviour
{
    public GameController gameController;

    public AIAttackEnemySword aIAttackEnemySword;

    [HideInInspector]
    public CharacterHealth characterHealth;

    [HideInInspector]
    public BoxCollider swordCollider;

    public void Start()
    {
        gameController = GameObject.FindWithTag("GameController").GetComponent<GameController>();
        characterHealth = gameController.player_Obj.GetComponent<CharacterHealth>();

        swordCollider = GetComponent<BoxCollider>();
    }


    private void OnTriggerEnter(Collider otherEnterEnemy)
    {
        if (otherEnterEnemy.gameObject.CompareTag("Player"))
        {
            characterHealth.PlayerHit(aIAttackEnemySword.powerHit);

            swordCollider.enabled = false;
        }

    }

    
}

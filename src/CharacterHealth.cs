/*
 * Tracks player health, lowers it on hits and regenerates it after a quiet delay, driving two HUD
 * fill bars. StartFunction must run first, as it sets the maximum and finds the HUD images through
 * the tagged GameController. UpdateFunction eases the trailing bar each frame, and PlayerHit
 * either restarts regeneration or loads the game over scene at zero health.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CharacterHealth : MonoBehaviour
{
    [Header("Reference")]
    public GameController gameController;
    public CharacterStatus characterStatus;
    public GameObject gameOverCamera_Obj;
    public Image currentHealth_Image;
    public Image hitRange_Image;
    private Light directionLight;
    private Animator _animator;

    [Header("Value")]
    public float currentHealth = 100;
    public float smoothHitRange = 1;
    public float returnFullHealthTimer = 5f;

    [HideInInspector]
    public float maxHealth;
    private Coroutine _coroutine;
    public bool isDead;

    public void StartFunction()
    {
        // The inspector starting health becomes the maximum, so 100 gives maxHealth 100.
        maxHealth = currentHealth;
        gameController = GameObject.FindWithTag("GameController").GetComponent<GameController>();
        currentHealth_Image = gameController.HUD_Obj.GetComponent<HUD>().currentHealth_Image;
        hitRange_Image = gameController.HUD_Obj.GetComponent<HUD>().hitRang_Image;
        _animator = GetComponent<Animator>();
        directionLight = gameController.directionLight.GetComponent<Light>();
     }
    public void UpdateFunction()
    {
        // The upper bound is currentHealth itself, so this only lifts a negative value such as -15
        // up to 0.
        currentHealth = Mathf.Clamp(currentHealth, 0, currentHealth);
        // Each frame moves smoothHitRange times deltaTime of the gap, so this bar trails the
        // instant health bar.
        hitRange_Image.fillAmount = Mathf.Lerp(hitRange_Image.fillAmount, currentHealth / maxHealth, smoothHitRange * Time.deltaTime);
    }
    public void PlayerHit(int damage)
    {
        currentHealth -= damage;
        currentHealth_Image.fillAmount = currentHealth / maxHealth;
        gameController.hud.LimitHitHealthPanelFunction();

        if (currentHealth <= 0)
        {
            isDead = true;
        }
        else
        {
            isDead = false;
        }

        // A new hit cancels pending regeneration, so the delay restarts from this hit.
        if(_coroutine != null)
        {
            StopCoroutine(_coroutine);
            
        }
        if (!isDead)
        {
            _coroutine = StartCoroutine(ReturnFullHealth());
        }
        if(isDead)
        {
            LoadGameOverScene();
        }
    }
    private void LoadGameOverScene()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("GameOverScene");
    }
    IEnumerator ReturnFullHealth()
    {
        yield return new WaitForSeconds(returnFullHealthTimer);
        while(currentHealth < maxHealth)
        {
            currentHealth = Mathf.Lerp(currentHealth, maxHealth, smoothHitRange * Time.deltaTime);
            currentHealth_Image.fillAmount = Mathf.Lerp(currentHealth_Image.fillAmount, currentHealth / maxHealth, smoothHitRange * Time.deltaTime);
            yield return new WaitForSeconds(0.01f);
        }
        // Clearing the handle keeps PlayerHit from stopping a finished coroutine.
        _coroutine = null;
    }
}

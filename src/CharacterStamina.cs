/*
 * Tracks a stamina pool shown as a HUD fill image. StartFunction records the starting value as the
 * maximum and finds the image. Each DeclineStamina call spends a third of that maximum and
 * restarts a delayed refill coroutine, and UpdateFunction refreshes the empty flag that
 * DeclineStamina checks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CharacterStamina : MonoBehaviour
{
    public GameController gameController;

    public Image currentStamina_Image;
    public float currentStamina;
    private float maxStamina;

    public float returnMaxStaminaTimer = 4f;
    public float returnSmooth = 1f;

    private Coroutine _coroutine;

    public bool isEmptyStamina;

    public void StartFunction()
    {
        maxStamina = currentStamina;

        gameController = GameObject.FindWithTag("GameController").GetComponent<GameController>();
        currentStamina_Image = gameController.HUD_Obj.GetComponent<HUD>().currentStamina_Image;
    }

    public void UpdateFunction()
    {
        if(currentStamina <= 0)
        {
            isEmptyStamina = true;
        }
        else
        {
            isEmptyStamina = false;
        }

        currentStamina = Mathf.Clamp(currentStamina, 0, currentStamina);
    }

    public void DeclineStamina()
    {
        if (isEmptyStamina)
            return;

        // With a maximum of 90, calls give 60, 30, 0 and fills 0.67, 0.33, 0; the empty flag only
        // updates in UpdateFunction.
        currentStamina -= maxStamina / 3f;
        currentStamina_Image.fillAmount = currentStamina / maxStamina;

        if (_coroutine != null)
        {
            // Restarting means the refill delay always counts from the latest spend.
            StopCoroutine(_coroutine);
        }

        _coroutine = StartCoroutine(ReturnToMaxStamina());
    }

    IEnumerator ReturnToMaxStamina()
    {
        yield return new WaitForSeconds(returnMaxStaminaTimer);

        while(currentStamina < maxStamina)
        {
            // Each step closes returnSmooth × deltaTime of the gap, e.g. gap 60, returnSmooth 1,
            // deltaTime 0.02 gains 1.2.
            currentStamina = Mathf.Lerp(currentStamina, maxStamina, returnSmooth * Time.deltaTime);

            currentStamina_Image.fillAmount = Mathf.Lerp(currentStamina_Image.fillAmount, currentStamina / maxStamina, returnSmooth * Time.deltaTime);

            yield return new WaitForSeconds(0.01f);
        }

        _coroutine = null;
    }
}

/*
 * Runs a timed dash on the character controller. UpdateFunction starts a dash on the dash button
 * when direction input is held, spending stamina. HandleDash then pushes the controller for 0.4
 * seconds and ends the dash, mirroring the state into CharacterStatus.isDash. StartFuction must
 * run first.
 */
using UnityEngine;

public class CharacterDash : MonoBehaviour
{
    public GameController gameController;
    public CharacterStamina characterStamina;
    public CharacterStatus characterStatus;
    CharacterController controller;

    Rigidbody _rigidbody;
    Transform _transform;
    public ParticleSystem dashParticle;
    public float dashSpeed;
    float velocityDash;
    int dashAttempts;
    float dashStartTime;
    bool isDashing;

    public void StartFuction()
    {
        _rigidbody = GetComponent<Rigidbody>();
        _transform = GetComponent<Transform>();
        gameController = GameObject.FindWithTag("GameController").GetComponent<GameController>();
        controller = GetComponent<CharacterController>();

    }
    public void UpdateFunction()
    {
        // This early return also skips HandleDash for that frame.
        if (characterStatus.isDefend == true)
        {
            return;
        }
        float moveZ = gameController.inputManager.axisVertical;
        float moveX = gameController.inputManager.axisHorizontal;
        Vector3 moveVec = new Vector3(moveX, 0, moveZ).normalized;
        if (moveVec.magnitude >= 0.1f)
        {
            // Empty stamina refuses a new dash but lets the running one end.
            if (gameController.inputManager.f_ButtonDown && !isDashing && !characterStamina.isEmptyStamina)
            {
                // Stamina is spent before the attempt limit is checked. Attempts 0 through 50
                // allow 51 dashes; after that a press still costs stamina but starts nothing.
                characterStamina.DeclineStamina();
                if (dashAttempts <= 50)
                {
                    OnStartDash();
                    if (velocityDash != dashSpeed)
                    {
                        velocityDash = dashSpeed;
                    }

                }


            }
        }
        HandleDash();
    }
    void HandleDash()
    {
        // dashStartTime is 0 before any dash and after each end. Once play time passes 0.4
        // seconds, this branch calls OnEndDash every idle frame.
        if (Time.time - dashStartTime <= .4f)
        {
            // A standing controller has no direction to keep, so it dashes along its facing;
            // otherwise it keeps its current direction.
            if (controller.velocity.Equals(Vector3.zero))
            {
                controller.Move(_transform.forward * velocityDash * Time.deltaTime);
            }
            else
            {
                controller.Move(controller.velocity.normalized * velocityDash * Time.deltaTime);
            }

        }
        else
        {
            OnEndDash();
        }


    }
    void OnStartDash()
    {
        dashParticle.Play();

        isDashing = true;
        characterStatus.isDash = isDashing;
        dashStartTime = Time.time;
        dashAttempts++;
    }
    void OnEndDash()
    {
        isDashing = false;
        characterStatus.isDash = isDashing;
        dashStartTime = 0;

    }
}

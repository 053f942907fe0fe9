/*
 * Shows the rifle or bow crosshair while the player's Animator reports aiming. It tints both
 * images by raycasting along the camera's forward axis. The aiming bool and WeaponType integer
 * pick the image: 1 shows image 0, 2 shows image 1, and not aiming hides both. isCheckFindEnemy
 * records whether the ray hit an Enemy or EnemyRobotBoss.
 */
using UnityEngine;
using UnityEngine.UI;

public class Crosshair : MonoBehaviour
{
    public Animator anim;

    public Transform cam;
    public GameObject tagretLook;
    public GameObject[] crosshairImage;
    public float changingTimeColor = 0.01f;


    public bool isCheckFindEnemy;

    private void Start()
    {
        cam = Camera.main.GetComponent<Transform>();
        tagretLook = GameObject.Find("TargetLook");
        anim = GameObject.FindWithTag("Player").GetComponent<Animator>();
    }

    private void Update()
    {
        Crasshair();
        ChangeColor();
    }

    private void Crasshair()
    {
        // Any other WeaponType while aiming leaves whichever image was already active.
        if (anim.GetBool("aiming") == true && anim.GetInteger("WeaponType") == 1)
        {
            // Change Crosshair For Rifle (GUAN)
            crosshairImage[1].SetActive(false);
            crosshairImage[0].SetActive(true);

        }
        else
        {
            if (anim.GetBool("aiming") == true && anim.GetInteger("WeaponType") == 2)
            {
                // Change Crosshair for Bow (KAMANA)
                crosshairImage[1].SetActive(true);
                crosshairImage[0].SetActive(false);
            }
        }

        if (anim.GetBool("aiming") == false)
        {
            crosshairImage[1].SetActive(false);
            crosshairImage[0].SetActive(false);
        }
    }

    private void ChangeColor()
    {
        Vector3 directionLookAt = cam.transform.forward;
        Debug.DrawLine(cam.transform.position, tagretLook.transform.position, Color.blue);

        if (Physics.Raycast(cam.transform.position, directionLookAt, out RaycastHit hitTarget, 10000f))
        {
            // A hit while not aiming changes nothing, so the flag and colours keep their last
            // values.
            if (anim.GetBool("aiming") == true)
            {
                if (hitTarget.collider.gameObject.CompareTag("Enemy") ||
                    hitTarget.collider.gameObject.CompareTag("EnemyRobotBoss"))
                {
                    isCheckFindEnemy = true;
                    // With changingTimeColor 0.01 the result is 99% red, about (1, 0.01, 0.01). It
                    // is the same every frame, not a fade.
                    crosshairImage[0].GetComponent<Image>().color = Color.Lerp(Color.red, Color.white, changingTimeColor);
                    crosshairImage[1].GetComponent<Image>().color = Color.Lerp(Color.red, Color.white, changingTimeColor);
                }
                else
                {
                    isCheckFindEnemy = false;
                    // The reverse lerp gives almost white, about (1, 0.99, 0.99).
                    crosshairImage[0].GetComponent<Image>().color = Color.Lerp(Color.white, Color.red, changingTimeColor);
                    crosshairImage[1].GetComponent<Image>().color = Color.Lerp(Color.white, Color.red, changingTimeColor);
                }
            }

        }
        else
        {
            // Hitting nothing within 10000 units clears the flag and whitens both images, even
            // when not aiming.
            isCheckFindEnemy = false;
            crosshairImage[0].GetComponent<Image>().color = Color.Lerp(Color.white, Color.red, changingTimeColor);
            crosshairImage[1].GetComponent<Image>().color = Color.Lerp(Color.white, Color.red, changingTimeColor);
        }
    }
}

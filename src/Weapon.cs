/*
 * Handles a player firearm. It fires hitscan shots along the camera's forward ray, damages tagged
 * enemies, spawns surface impact effects, and plays sound, muzzle flashes and camera shake. It
 * also keeps the HUD ammo text current. Start looks up the game controller, HUD, player components
 * and camera, and records the starting magazine as fullAmmo, which the reload handler uses when it
 * refills currentAmmo from totalAmmo.
 */
using UnityEngine;
using UnityEngine.UI;

public class Weapon : MonoBehaviour
{

    public GameController gameController;
    public WeaponProperties _properties;
    public float rangeShootRaycast = 1;
    public int powerHit = 5;
    public float fireRate = 0.1f;
    public Animator anim;
    public CharacterInvectory characterInvectory;
    public CMShaking cmShakingScript;
    public WeaponPosition weaponPositionScript;
    public CharacterStatus characterStatus;
    public Transform shotPoint;
    public Transform targetLook;
    public Transform lHandTarget;
    public GameObject cameraMain;
    public string rifleRealoadAnimName;
    public string pistalReloadAnimName;
    public ParticleSystem[] muzzleFlash;
    public BulletHoles bulletHolesClass;
    public Light lightFlash;
    [HideInInspector]
    public AudioSource audioSource;
    public AudioClip shootClip;
    public AudioClip reloadClip;
    public AudioClip emptyClip;
    public bool isShoot;
    RaycastHit hit;
    CharacterInvectory.WeaponStatus activeWeaponType;

    [System.Serializable]
    public class BulletHoles
    {
        [Header("Ground")]
        public GameObject impackDirt;
        public GameObject[] groundBulletHoles;
        [Header("Iron")]
        public GameObject impackIron;
        public GameObject[] ironBulletHoles;
        [Header("Enemy")]
        public GameObject recoilHoles;
    }

    [Header("Reload")]
    public int currentAmmo;
    public int totalAmmo;
    public Text currentAmmo_Text;
    public Text totalAmmo_Text;
    /// <summary>
    /// Magazine capacity, copied from currentAmmo in Start, so the starting currentAmmo set in the
    /// Inspector defines a full magazine.
    /// </summary>
    [HideInInspector]
    public int fullAmmo;

    void Start()
    {
        fullAmmo = currentAmmo;
        gameController = GameObject.FindWithTag("GameController").GetComponent<GameController>();
        currentAmmo_Text = gameController.HUD_Obj.GetComponent<HUD>().currentAmmo_Text;
        totalAmmo_Text = gameController.HUD_Obj.GetComponent<HUD>().totalAmmo_Text;
        currentAmmo_Text.text = currentAmmo.ToString();
        totalAmmo_Text.text = totalAmmo.ToString();

        weaponPositionScript = gameController.player_Obj.GetComponent<WeaponPosition>();
        targetLook = gameController.targetLook;
        cameraMain = GameObject.FindWithTag("MainCamera");
        audioSource = GetComponent<AudioSource>();

        anim = gameController.player_Obj.GetComponent<Animator>();
        characterInvectory = gameController.player_Obj.GetComponent<CharacterInvectory>();
        cmShakingScript = gameController.player_Obj.GetComponent<CMShaking>();
    }

    void Update()
    {
        // The shot point turns toward the look target every frame, and the two debug lines show
        // the muzzle and camera rays in the Scene view.
        shotPoint.LookAt(targetLook);
        
        Vector3 raycastSpot1 = shotPoint.position;
        Vector3 raycastSpot2 = targetLook.position;
        Debug.DrawLine(raycastSpot1, raycastSpot2, Color.red);
        Debug.DrawLine(cameraMain.transform.position, raycastSpot2, Color.red);

        // Clamping with the value itself as the upper bound only raises negatives to zero: -2
        // becomes 0 and 7 stays 7.
        currentAmmo = Mathf.Clamp(currentAmmo, 0, currentAmmo);
        totalAmmo = Mathf.Clamp(totalAmmo, 0, totalAmmo);
        LightFlash();
    }

    public void Shoot()
    {
        // With an empty magazine only the empty click plays, with no shot, flash, shake or ammo
        // change.
        if (currentAmmo <= 0)
        {
            audioSource.PlayOneShot(emptyClip);
            return;
        }
        currentAmmo--;
        currentAmmo_Text.text = currentAmmo.ToString();
        
        // The ray starts at the camera, not at the muzzle, and reaches 10000 units; a miss still
        // costs ammo and plays sound, flash and shake.
        Vector3 forward = cameraMain.transform.forward;
        if (Physics.Raycast(cameraMain.transform.position, forward, out hit, 10000))
        {
            if (hit.collider.gameObject.CompareTag("Enemy"))
            {
                // Damage comes from the inventory's active weapon, so it follows whichever weapon
                // is equipped rather than this instance.
                hit.collider.gameObject.GetComponent<AIHealthEnemy>().HealthHit(characterInvectory.activeWeapon.powerHit);

            }
            else if (hit.collider.gameObject.CompareTag("EnemyRobotBoss"))
            {
                hit.collider.gameObject.GetComponent<AIGetHealth>().GetHelthFunction(characterInvectory.activeWeapon.powerHit);

            }
            BulletHole();
        }
        audioSource.PlayOneShot(shootClip);
        WeaponEffect();
        cmShakingScript.Shake();
    }

    public void ReloadAnimationFunction()
    {
        Weapon activeWeapon = characterInvectory.activeWeapon;
        // A full magazine skips the reload entirely; otherwise aiming is cancelled before the
        // reload animation starts.
        if (activeWeapon.currentAmmo == activeWeapon.fullAmmo)
        {
            return;
        }
        if(characterStatus.isAiming)
        {
            characterStatus.isAiming = false;
        }
        activeWeaponType = characterInvectory.weaponStatus;
        // Only the rifle and pistol types have a reload animation here, but any type still has its
        // pose reapplied below.
        if(activeWeaponType == CharacterInvectory.WeaponStatus.Rifle)
        {
            anim.Play(rifleRealoadAnimName);
        }
        if(activeWeaponType == CharacterInvectory.WeaponStatus.Pistal)
        {
            anim.Play(pistalReloadAnimName);
        }
        // WeaponPosFunction then reapplies the held weapon's pose for the current aiming flag.
        weaponPositionScript.WeaponPosFunction();
    }

    void WeaponEffect()
    {
        if (gameController.playerType == GameController.PlayerType.MaleCharacter && anim.GetInteger("WeaponType") == (int)CharacterInvectory.WeaponStatus.Rifle)
        {
            // With integer bounds the maximum is excluded, so flashIndex is 1 or 2. Set 1 plays
            // flashes 0 to 5 and needs at least six entries, and set 2 plays index 3 to the end.
            int flashIndex = Random.Range(1, 3);
            if (flashIndex == 1)
            {
                for (int i = 0; i < 6; i++)
                {
                    muzzleFlash[i].Play();
                }
            }
            if (flashIndex == 2)
            {
                for (int i = 3; i < muzzleFlash.Length; i++)
                {
                    muzzleFlash[i].Play();
                }
            }

        }
        // WeaponType 2, and every weapon of the female character, play all flashes at once.
        if (anim.GetInteger("WeaponType") == 2 || gameController.playerType == GameController.PlayerType.FemaleCharacter)
        {
            for (int i = 0; i < muzzleFlash.Length; i++)
            {
                muzzleFlash[i].Play();
            }
        }
    }

    void BulletHole()
    {
        if (hit.collider.gameObject.CompareTag("Dirt"))
        {
            // Holes and impacts are rotated so their forward axis follows the surface normal, and
            // they are removed after 2 s and 1 s; the iron branch below works the same way.
            int randomNum = Random.Range(0, bulletHolesClass.groundBulletHoles.Length);
            GameObject impackDirt = Instantiate(bulletHolesClass.impackDirt, hit.point, Quaternion.FromToRotation(Vector3.forward, hit.normal));
            GameObject groundBulletHole = Instantiate(bulletHolesClass.groundBulletHoles[randomNum], hit.point, Quaternion.FromToRotation(Vector3.forward, hit.normal));
            groundBulletHole.SetActive(true);
            impackDirt.SetActive(true);
            Destroy(groundBulletHole, 2);
            Destroy(impackDirt, 1);
            return;
        }
        if (hit.collider.gameObject.CompareTag("IronGround"))
        {
            int randomNum = Random.Range(0, bulletHolesClass.ironBulletHoles.Length);
            GameObject impackIron = Instantiate(bulletHolesClass.impackIron, hit.point, Quaternion.FromToRotation(Vector3.forward, hit.normal));
            GameObject IronBulletHole = Instantiate(bulletHolesClass.ironBulletHoles[randomNum], hit.point, Quaternion.FromToRotation(Vector3.forward, hit.normal));
            IronBulletHole.SetActive(true);
            impackIron.SetActive(true);
            Destroy(IronBulletHole, 2);
            Destroy(impackIron, 1);
            return;

        }
        if (hit.collider.gameObject.CompareTag("Enemy") || hit.collider.gameObject.CompareTag("EnemyRobotBoss"))
        {
            GameObject recoilHole = Instantiate(bulletHolesClass.recoilHoles, hit.point, Quaternion.FromToRotation(Vector3.forward, hit.normal));
            Destroy(recoilHole, 1.5f);
        }
    }
    
    void LightFlash()
    {
        // With an empty magazine the light keeps its last state; otherwise it mirrors isShoot,
        // which this class never sets itself.
        if(currentAmmo <= 0)
        {
            return;
        }
        if(isShoot)
        {
            lightFlash.enabled = true;
        }
        else
        {
            lightFlash.enabled = false;
        }
    }
}

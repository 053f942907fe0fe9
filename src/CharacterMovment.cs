/*
 * Reads axis input from the game controller's input manager each frame and turns it into
 * camera-relative move and facing directions. It rotates the character and drives a jump by moving
 * its CharacterController while swapping the controller's collider shape. StartFunction must run
 * once before UpdateFunction to resolve the game controller, controller, camera and TargetLook
 * references. UpdateFunction fills the shared input, direction and grounded fields, then calls
 * RotationNormal, JumpFunction and DistanceGroundFunction in that order. The animation component's
 * isCheckJump is cleared while grounded and set by the feet line cast.
 */
using UnityEngine;
using UnityEngine.AI;

public class CharacterMovment : MonoBehaviour
{
    public GameController gameController;
    public CharacterAnimation characterAnimation;

    private CharacterController controller;

    public GameObject radarViewAngle_Obj;
    public Transform feetPos;
    public Transform cameraTransform;

    public Transform cam;
    public Transform targetLook;
    private Transform _transform;

    public CharacterStatus characterStatus;

    public float turnSmoothTime = 0.1f;
    public float rotationSpeed = 0.4f;

    public float vertical;
    public float horizontal;

    private float turnSmoothVelocity;
    public float moveAmount;
    public Vector3 rotationDirction;
    public Vector3 moveDirction;
    public bool isJump;

    [Header("Character Controller Propertise")]
    public Vector3 centerNormal;
    public float radiusNormal;
    public float heightNormal;

    public Vector3 centerJump;
    public float radiusJump;
    public float heightJump;

    [Header("Jump")]
    public float jumpMoveSpeed = 6;
    public float jumpSpeed = 8;

    public float groundDistance = 2;
    public bool endJump = true;

    public void StartFunction()
    {
        radarViewAngle_Obj.SetActive(true);

        gameController = GameObject.FindWithTag("GameController").GetComponent<GameController>();
        controller = GetComponent<CharacterController>();

        targetLook = GameObject.Find("TargetLook").GetComponent<Transform>();

        // cam and cameraTransform hold the same main camera transform; only cam is read by the
        // movement code here.
        cam = GameObject.FindWithTag("MainCamera").GetComponent<Transform>();
        cameraTransform = GameObject.FindWithTag("MainCamera").GetComponent<Transform>();

        _transform = GetComponent<Transform>();
    }

    public void UpdateFunction()
    {
        //インプットを取得
        vertical = gameController.inputManager.axisVertical;
        horizontal = gameController.inputManager.axisHorizontal;
        // Sum of absolute axes clamped to 0..1, e.g. vertical 0.6 and horizontal -0.7 give 1.3,
        // clamped to 1, while 0.3 and 0.2 give 0.5.
        moveAmount = Mathf.Clamp01(Mathf.Abs(vertical) + Mathf.Abs(horizontal));

        //読み取った角度を現在のカメラの角度に適応させる
        Vector3 v = cam.forward * vertical;
        //カメラの右方向に、読み取った角度を向ける
        v += cam.right * horizontal;
        // With no input the vector is zero, and Normalize leaves it zero, so moveDirction becomes
        // zero.
        v.Normalize();

        moveDirction = v;
        rotationDirction = cam.forward;

        // Read before JumpFunction, which uses it to reset or start a jump.
        characterStatus.isGround = controller.isGrounded;


        RotationNormal();

        //ジャンプ
        JumpFunction();

        //地面からの距離
        DistanceGroundFunction();
    }

    public void RotationNormal()
    {
        Vector3 dir = new Vector3(horizontal, 0, vertical).normalized;

        // While aiming or defending the branch is skipped, so rotationDirction stays cam.forward
        // and the character turns to face the camera's forward.
        if (!characterStatus.isAiming && !characterStatus.isDefend)
        {
            if (dir.magnitude >= 0.1f)
            {
                // E.g. horizontal 1 and vertical 0 give Atan2(1, 0) = 90 degrees; with camera yaw
                // 30 the target yaw is 120.
                float targetAngle = Mathf.Atan2(dir.x, dir.z) * Mathf.Rad2Deg + cam.eulerAngles.y;
                // turnSmoothVelocity carries the damping state between frames, so yaw eases toward
                // the target over about turnSmoothTime seconds.
                float angle = Mathf.SmoothDampAngle(transform.eulerAngles.y, targetAngle, ref turnSmoothVelocity, turnSmoothTime);
                transform.rotation = Quaternion.Euler(0f, angle, 0f);

                //　カメラの位置からキャラクターの位置に向けた方向
                moveDirction = Quaternion.Euler(0, targetAngle, 0) * Vector3.forward;
            }
            //　カメラの位置からキャラクターの位置に向けた方向
            rotationDirction = moveDirction;
        }

        Vector3 rotateDirection = rotationDirction;
        // Dropping y removes camera pitch so the character only turns about the vertical axis.
        rotateDirection.y = 0;

        //プレイヤーを向いていない場合
        if(rotateDirection == new Vector3())
        {
            // LookRotation needs a non-zero vector; with no input and no aiming the direction is
            // zero, so the current forward is kept.
            rotateDirection = transform.forward;
        }

        Quaternion lookDirection = Quaternion.LookRotation(rotateDirection);

        // Each call moves rotationSpeed (0.4) of the remaining angle toward the target, without
        // scaling by Time.deltaTime.
        Quaternion currentRotation = Quaternion.Slerp(transform.rotation, lookDirection, rotationSpeed);
        transform.rotation = currentRotation;

    }

    private void JumpFunction()
    {
        // While defending, neither the jump nor the collider shape is changed this frame.
        if(characterStatus.isDefend)
        {
            return;
        }

        Vector3 dir = new Vector3(horizontal, 0, vertical).normalized;

        bool jumpButton = gameController.inputManager.space_ButtonDown;

        //ジャンプ
        //地面に触れているとき
        if(characterStatus.isGround)
        {
            // Being grounded ends any jump, so isJump stays true only until the controller reports
            // grounded again.
            isJump = false;
            characterAnimation.isCheckJump = false;

            //スペースを押したとき
            if (jumpButton)
            {
                isJump = true;
                endJump = false;
            }
        }

        //ジャンプしている間
        if(isJump)
        {
            //キャラコンのサイズを変更
            controller.center = centerJump;
            controller.radius = radiusJump;
            controller.height = heightJump;

            // Upward speed of jumpSpeed units per second, e.g. 8 × 0.016 s ≈ 0.13 units per frame.
            controller.Move(_transform.up * jumpSpeed * Time.deltaTime);

            if (dir.magnitude >= 0.1f)
            {
                // Forward push only when input reaches 0.1, along the character's facing after
                // RotationNormal.
                controller.Move(_transform.forward * jumpMoveSpeed * Time.deltaTime);
            }
        }
        else
        {
            //キャラコンのサイズを戻す
            controller.center = centerNormal;
            controller.radius = radiusNormal;
            controller.height = heightNormal;
        }
    }

    private void DistanceGroundFunction()
    {
        RaycastHit hit;

        // Only hits between the character origin and feetPos count; a hit at least groundDistance
        // away sets isCheckJump, which JumpFunction clears once grounded.
        if(Physics.Linecast(_transform.position, feetPos.position, out hit))
        {
            Debug.DrawLine(_transform.position, hit.point, Color.magenta);

            if(Vector3.Distance(_transform.position, hit.point) >= groundDistance)
            {
                characterAnimation.isCheckJump = true;
            }
        }
    }

    //Animation Event
    public void ReturnToGroundEvent()
    {
        // Pairs with the false set when a jump starts.
        endJump = true;
    }
}

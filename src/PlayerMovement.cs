/*
 * Moves a first-person CharacterController with the Vertical and Horizontal axes, relative to the
 * way the body faces, and pulls it down by gravity while it is in the air. Mouse X turns the whole
 * body and Mouse Y tilts only the camera up or down. Start locks and hides the cursor.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class PlayerMovement : MonoBehaviour
{
    public float walkSpeed = 6f;
    public float gravity = 10f;
    public Camera playerCamera;
    public float lookSpeed = 2f;
    public float lookXLimit = 45f;
    public float defaultHeight = 1.75f;

    private Vector3 moveDirection = Vector3.zero;
    private float rotationX = 0;
    private bool canMove = true;
    private CharacterController characterController;

    void Start()
    {
        characterController = GetComponent<CharacterController>();
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }


    void Update()
    {
        Vector3 forward = transform.TransformDirection(Vector3.forward);
        Vector3 right = transform.TransformDirection(Vector3.right);
        float curSpeedX = canMove ? walkSpeed * Input.GetAxis("Vertical") : 0;
        float curSpeedY = canMove ? walkSpeed * Input.GetAxis("Horizontal") : 0;
        // Only the horizontal part is rebuilt each frame. The vertical speed is kept from the last
        // frame, so a fall speeds up over several frames.
        float movementDirectionY = moveDirection.y;
        moveDirection = (forward * curSpeedX) + (right * curSpeedY);
        moveDirection.y = movementDirectionY;
        if (!characterController.isGrounded)
        {
            // With gravity 10 and a 0.02 s frame, each frame in the air adds 0.2 to the downward
            // speed.
            moveDirection.y -= gravity * Time.deltaTime;
        }
        else
        {
            // Landing stops the fall, so the next one starts from rest.
            moveDirection.y = 0f;
        }
        characterController.Move(moveDirection * Time.deltaTime);

        // The mouse does not turn the view while time is stopped behind a screen.
        if (canMove && Time.timeScale > 0f)
        {
            rotationX += -Input.GetAxis("Mouse Y") * lookSpeed;
            // The up-down angle is clamped, to ±45 degrees with the default lookXLimit, so the
            // camera cannot tip over.
            rotationX = Mathf.Clamp(rotationX, -lookXLimit, lookXLimit);
            playerCamera.transform.localRotation = Quaternion.Euler(rotationX, 0, 0);
            // Turning the body rather than the camera means forward and right in the next frame
            // follow where the player is looking.
            transform.rotation *= Quaternion.Euler(0, Input.GetAxis("Mouse X") * lookSpeed, 0);
        }
    }
}

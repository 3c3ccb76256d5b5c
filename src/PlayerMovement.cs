/*
 * Moves a CharacterController from the horizontal and vertical axes at moveSpeed, turns it to face
 * its movement, and lets LeftShift double the speed for half a second.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public float moveSpeed = 3f;
    bool canSprint = true;

    CharacterController playerController;
    float timer;
    bool timerActive;
    
    // Start is called before the first frame update
    void Start()
    {
        playerController = GetComponent<CharacterController>();
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 movement = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
        playerController.Move(movement * Time.deltaTime * moveSpeed);

        if (movement != Vector3.zero)
        {
            playerController.transform.forward = movement;
        }

        if (Input.GetKeyDown(KeyCode.LeftShift) && canSprint) {
            timer = Time.time;
            canSprint = false;
            timerActive = true;
            moveSpeed *= 2;
        }
        // After 0.5 s the speed is halved back and sprinting is allowed again at once.
        if (timerActive && Time.time > timer + 0.5f) {
            moveSpeed /= 2;
            timerActive = false;
            canSprint = true;
        }
    }
}

using UnityEngine;

public class CameraMovement : MonoBehaviour
{
    public GameObject playerCamera;
    public GameObject kitchenCam;
    public GameObject storageCam;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //https://answers.unity.com/questions/874173/tutorial-on-tilesmaps-and-camera-transitioning.html

        //If player is in the kitchen
        if (transform.position.x > -5f && transform.position.x < 3.5)
        {
            playerCamera.transform.position = kitchenCam.transform.position;
            playerCamera.transform.rotation = kitchenCam.transform.rotation;
        }

        //If player is in the storage
        if (transform.position.x < -5f)
        {
            playerCamera.transform.position = storageCam.transform.position;
            playerCamera.transform.rotation = storageCam.transform.rotation;
        }
    }
}

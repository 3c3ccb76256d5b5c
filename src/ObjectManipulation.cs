/*
 * Lets the player pick up one object with Space and set it on another, based on what its trigger
 * currently touches. OnTriggerStay records the last collider touched and arms the check,
 * OnTriggerExit disarms it, and Update reads both. A layer 11 object is taken when the hands are
 * empty, and a layer 10 object receives the held one. While an object is held, it is moved every
 * frame onto currentObjectEmpty, so it follows that anchor.
 */
using UnityEngine;

public class ObjectManipulation : MonoBehaviour
{
    private GameObject currentObject;
    private GameObject objectPlaceholder;
    public GameObject currentObjectEmpty;

    private bool canCheckObject;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (currentObject != null)
        {
            // This runs before the key check, so an object picked up this frame snaps to the
            // anchor only from the next frame.
            currentObject.transform.position = currentObjectEmpty.transform.position;
        }
        
        if (canCheckObject)
        {
            //If space key is pressed, pick up item
            if (Input.GetKeyDown(KeyCode.Space))
            {
                Debug.Log("Space key pressed: Object " + objectPlaceholder.gameObject.name);

                if (currentObject != null)
                {
                    Debug.Log("Current object is " + currentObject);
                }

                if(currentObject == null)
                {
                    Debug.Log("There is no current object");
                }

                // Picking up object
                if (objectPlaceholder.gameObject.layer == 11 && currentObject == null)
                {
                    Debug.Log("Picking up object");
                    currentObject = objectPlaceholder;
                }

                // Put object down
                else if (objectPlaceholder.gameObject.layer == 10 && currentObject != null)
                {
                    Debug.Log("Putting object down");
                    // The held object is set one unit above the target, e.g. a target at y 0.5
                    // puts it at y 1.5, and is then released.
                    currentObject.transform.position = new Vector3(objectPlaceholder.transform.position.x,
                                                                   objectPlaceholder.transform.position.y + 1,
                                                                   objectPlaceholder.transform.position.z);

                    currentObject = null;
                    // The check stays off until the trigger reports a contact again.
                    canCheckObject = false;

                }
            }
        }
    }

    private void OnTriggerStay(Collider other)
    {
        Debug.Log(other);

        //Check if player hit one of the objects
        objectPlaceholder = other.gameObject;

        canCheckObject = true;
    }

    private void OnTriggerExit(Collider other)
    {
        canCheckObject = false;
    }
}

using UnityEngine;

public class TestScript : MonoBehaviour
{
    private Vector3 mousePos;
    private float distance1;
    private float distance2;

    public GameObject fryingBasket;
    

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.UpArrow))
        {
            // Moves the basket 0.05 local units per frame while held, so speed depends on frame
            // rate.
            fryingBasket.transform.localPosition += new Vector3(0, 0.05f, 0);
            
        }

        if (Input.GetKey(KeyCode.DownArrow))
        {
            fryingBasket.transform.localPosition -= new Vector3(0, 0.05f, 0);
            
        }
    }
}

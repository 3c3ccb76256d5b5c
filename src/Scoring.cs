using System.Collections;
using UnityEngine;

public class Scoring : MonoBehaviour
{
    public ArrayList orders = new ArrayList();
    private bool once;

    public GameObject orderUI;
    public UnityEngine.UI.Text orderText;

    private int randomDish;
    private int numOfDishes;
    // Start is called before the first frame update
    
    void Start()
    {
        orderUI.SetActive(false);
        // numOfDishes ends equal to Scoreboard.dishes.Length.
        for (int i = 0; i < Scoreboard.dishes.Length; i ++)
        {
            numOfDishes ++;
            Debug.Log("Dishes: " + Scoreboard.dishes.Length);
        }

        // Starts with two orders queued; only the first is shown.
        addOrder();
        addOrder();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E))
        {
            Debug.Log("4");
            if(orderUI.activeInHierarchy)
            {
                orderUI.SetActive(false);
            }
            else
            {
                orderUI.SetActive(true);
            }
        }

        if(orders.Count != 0)
        {
            orderText.text = orders[0].ToString();
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // The first character of the plate's tag must be a digit, or int.Parse throws.
        if(other.name == "plate" && int.Parse(other.tag.Substring(0, 1)) > 0)
        {

            for(int i = 0; i < int.Parse(other.tag.Substring(0, 1)); i ++)
            {
                for (int j = 0; j < other.transform.childCount; j ++)
                {

                }
            }

            

            Destroy(other);
        }
    }
    void addOrder()
    {
        // The upper bound is exclusive, so any index of dishes can be picked.
        randomDish = Random.Range(0, numOfDishes);
        orders.Add(Scoreboard.dishes[randomDish]);
   
    }

}

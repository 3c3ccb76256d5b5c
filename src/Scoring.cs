/*
 * Keeps a queue of random dish orders, shows the front one on a panel toggled with E, and clears
 * orders when a plate enters the trigger. Start counts Scoreboard.dishes and adds two orders.
 * OnTriggerEnter reads the digit at the start of the plate's tag and tries that many times to
 * match a child dish against the front order, adding a point to Scoreboard.points per match.
 */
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
        // The loop only counts, leaving numOfDishes equal to Scoreboard.dishes.Length.
        for (int i = 0; i < Scoreboard.dishes.Length; i ++)
        {
            numOfDishes ++;
            Debug.Log("Dishes: " + Scoreboard.dishes.Length);
        }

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
        else
        {
            orderText.text = "";
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // int.Parse throws if the tag's first character is not a digit; a tag starting with 2
        // allows up to two matches.
        if(other.name == "plate" && int.Parse(other.tag.Substring(0, 1)) > 0)
        {

            for(int i = 0; i < int.Parse(other.tag.Substring(0, 1)); i ++)
            {
                for (int j = 0; j < other.transform.childCount; j ++)
                {
                    // A dish serves the first order when its name less the state suffix matches,
                    // and leaves the plate so that it serves no other.
                    Transform dish = other.transform.GetChild(j);
                    if (orders.Count != 0 && dish.name.Substring(0, dish.name.Length - 1) == orders[0].ToString())
                    {
                        orders.RemoveAt(0);
                        Scoreboard.points ++;
                        dish.SetParent(null);
                        Destroy(dish.gameObject);
                        break;
                    }
                }
            }

            // The plate is destroyed whether or not any dish matched.
            Destroy(other.gameObject);
        }
    }
    void addOrder()
    {
        // Integer Range excludes the maximum, so any index from 0 to numOfDishes minus one can be
        // drawn.
        randomDish = Random.Range(0, numOfDishes);
        orders.Add(Scoreboard.dishes[randomDish]);
   
    }

}

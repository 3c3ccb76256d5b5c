/*
 * Manages a level's orders. One order is added at start and another each time timeBetweenOrders
 * passes, up to roundOrders more: a random fruit salad, or a random cookie recipe on level 2,
 * written as text. An entering object whose name is at least 10 characters and ends in "1" counts
 * as a served bowl. Every order whose text equals FruitSaladCheck is removed, and the bowl is
 * flagged in Scoreboard.resetBowl.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Serve : MonoBehaviour
{
    /// <summary>
    /// Ten order slots: column 0 is null for a free slot and "" for a used one, and column 1 holds
    /// the order text.
    /// </summary>
    string[,] orders = new string[10, 3];
    fruitBowl fruitSalad = new fruitBowl();
    public GameObject orderUI;
    public Text orderText;
    int numOfOrders;
    float timer;
    public int roundOrders;
    public float timeBetweenOrders;
    int servedOrders;
    bool openControls;
    public GameObject controls;
    public GameObject player;
    // Start is called before the first frame update

    void Start()
    {
        orderUI.SetActive(false);
        if (LevelsUnlocked.currentLevel == 2) {
            addCookie();
        } else {
            addFruitSalad();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadSceneAsync(0);
        }
        
        if (Input.GetKeyDown(KeyCode.C)) {
            if (!openControls) {
                controls.SetActive(true);
                openControls = true;
                player.GetComponent<PlayerMovement>().enabled = false;
            } else {
                controls.SetActive(false);
                openControls = false;
                player.GetComponent<PlayerMovement>().enabled = true;
            }
        }

        timer += Time.deltaTime;

        // Example: with timeBetweenOrders 10 and roundOrders 4, orders arrive at start and then
        // about every 10 s, five in total.
        if (timer > timeBetweenOrders && servedOrders < roundOrders)
        {
            if (LevelsUnlocked.currentLevel == 2) {
                addCookie();
            } else {
                addFruitSalad();
            }
            servedOrders++;
            timer = 0;

        }






        if (Input.GetKeyDown(KeyCode.Tab)) {
            orderUI.SetActive(true);
        }
        if (Input.GetKeyUp(KeyCode.Tab)) {
            orderUI.SetActive(false);
        }
    }

    private void OnTriggerEnter(Collider other) {
        if (other.gameObject.name.Length >= 10)
        {
            Debug.Log(other.gameObject.name + " Length: " + other.gameObject.name.Length);
            Debug.Log(other.gameObject.name.Substring(gameObject.name.Length));
            if (other.gameObject.name.Substring(other.gameObject.name.Length - 1) == "1")
            {

                Debug.Log("Mixing bowl served: " + FruitSaladCheck.getFruits());
                Debug.Log("First order: " + orders[0, 1]);

                // One served bowl removes every order whose text matches, not just the first.
                for (int i = 0; i < 10; i++)
                {

                    if (orders[i, 1] == FruitSaladCheck.getFruits())
                    {
                        removeOrder(orders[i, 1]);
                        other.gameObject.tag = "Untagged";
                        // The next order has moved into this slot; check it again.
                        i--;
                    }
                }
                Scoreboard.resetBowl = other.gameObject;
            }
        }
    }

    void addFruitSalad() {
        int fruitInd = 0;
        
        fruitSalad.setBowl();
        // Range(0, 5) on ints excludes 5; example: draws 0, 0, 3, 4, 0 give Strawberry 3,
        // Watermelon 1, Pear 1.
        for (int i = 0; i < 5; i++) {
            fruitInd = UnityEngine.Random.Range(0, 5);
            fruitSalad.addFruit(fruitInd);
        }
        // The order takes the first free slot; with all ten in use it is dropped.
        for (int i = 0; i < 10; i++) {
            if (orders[i,0] == null) {
                orders[i, 1] = "Fruit Salad: \n" + fruitSalad.getFruit();
                numOfOrders++;
                // numOfOrders is already counted, so the rebuilt text includes this order.
                updateOrders();
                orders[i, 0] = "";
                break;
            }
        }
    }

    void addCookie() {
        int nuts = 0;
        int choc = 0;
        string orderString = "Cookie: \n";
        orderString += "Dough: 1\n";

        // Dough is always 1, and three coin flips split between Chocolate and Nuts, so those two
        // always sum to 3; example: flips 0, 1, 0 give Chocolate 2, Nuts 1.
        for (int i = 0; i < 3; i++) {
            if (Random.Range(0, 2) == 0) {
                choc++;
            } else {
                nuts++;
            }
        }
        orderString += "Chocolate: " + choc + "\nNuts: " + nuts + "\n";

        
        for (int i = 0; i < 10; i++) {
            if (orders[i,0] == null) {
                orders[i, 1] = orderString;
                numOfOrders++;
                updateOrders();
                orders[i, 0] = "";
                break;
            }
        }
    }

    /// <summary>
    /// Fills columns 1 up to numOfFoods of the first free slot with random names from
    /// Scoreboard.dishes.
    /// </summary>
    void addOrder() {
        int numOfFoods = Random.Range(2, Scoreboard.dishes.Length);
        
        for (int i = 0; i < 10; i++) {
            if (orders[i,0] == null) {
                for (int j = 1; j < numOfFoods + 1; j++) {
                    orders[i, j] = Scoreboard.dishes[Random.Range(0, Scoreboard.dishes.Length)];
                }
                numOfOrders++;
                orders[i, 0] = "";
                break;
            }
        }
    }

    /// <summary>
    /// Removes the first slot whose text equals food by shifting each later row up one; the last
    /// row is emptied and marked free, and the display is rebuilt.
    /// </summary>
    void removeOrder(string food) {
        for (int i = 0; i < 10; i++) {
            
            if (orders[i, 1] == food) {
                numOfOrders--;
                for (int j = i; j < 10; j++) {
                    for (int k = 0; k < 3; k++) {
                        if (j == 9) {
                            orders[j, k] = "";
                            orders[j, 0] = null;
                        } else {
                            orders[j, k] = orders[j + 1, k];
                        }
                    }
                    updateOrders();
                }
                break;
            }
        }
    }

    void removeOrder(string[] foods) {
        for (int i = 0; i < 10; i ++) {
            // Matches the two dish names in either order.
            if (orders[i,1] == foods[0] && orders[i,2] == foods[1] || orders[i, 1] == foods[1] && orders[i, 2] == foods[0]) {
                numOfOrders--;
                for (int j = i; j < 10; j++) {
                    for (int k = 0; k < 3;k++) {
                        if (j == 9) {
                            orders[j, k] = "";
                            orders[j, 0] = null;
                        } else {
                            orders[j, k] = orders[j + 1, k];
                        }
                    }
                    updateOrders();

                }
                break;
            }
        }
    }

    /// <summary>
    /// Shows column 1 of the first numOfOrders slots, which stay packed at the front because
    /// removals shift rows up; it also resets the fruitBowl.
    /// </summary>
    void updateOrders() {
        orderText.text = "";
        for (int i = 0; i < numOfOrders; i++) {
            for (int j = 1; j < 2; j++) {
                orderText.text += orders[i, j] + "\n";
            }
        }
        fruitSalad.setBowl();
    }

    /// <summary>
    /// Holds one generated fruit salad order with counters in the same name order as foodStorage,
    /// so getFruit's text can equal a bowl's getContents.
    /// </summary>
    public class fruitBowl {
        int[] fruits;
        string[] fruitNames;
        int numOfFruit;
        string output;

        public void setBowl() {
            fruits = new int[] { 0, 0, 0, 0, 0 };
            fruitNames = new string[] { "Strawberry", "Blueberry", "Pineapple", "Watermelon", "Pear" };
            for(int i = 0; i < fruitNames.Length; i++) {
                fruits[i] = 0;
            }
            numOfFruit = 0;
            output = "";
        }

        public void addFruit(int fruitIndex) {
            // Caps the order at five fruits; further calls change nothing until setBowl.
            if (numOfFruit < 5) {
                fruits[fruitIndex]++;
                numOfFruit++;
            }
        }

        public string getFruit() {
            output = "";
            for (int i = 0; i < fruits.Length; i++) {
                output += fruitNames[i] + ": " + fruits[i] + "\n";
            }
            return output;
        }
    }
}

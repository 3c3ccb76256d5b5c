/*
 * Runs the kitchen loop for one player: carrying items, cooking them in the oven, plating, serving
 * orders and picking ingredients from a storage menu. Trigger callbacks record what the player
 * touches by layer (map piece, loose object, plate). Update acts on Space using that state plus
 * currentObject, the held item, which is moved each frame to objectPlaceholder. Items are matched
 * across parallel prefab arrays by index and by GameObject name, so spawned copies are renamed to
 * the prefab name. Serving compares the held name to the order GenerateOrder drew and adds to
 * GameInfo.score, and after 300 seconds the score scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class ObjectMoving : MonoBehaviour
{
    /// <summary>
    /// Start shows the first ingredientsUnlocked buttons and hides the rest, and the arrow selects
    /// only among the shown ones.
    /// </summary>
    public UnityEngine.UI.Button[] ingredients = new UnityEngine.UI.Button[3];
    /// <summary>
    /// Start indexes this many buttons, so ingredients must hold at least this many, and the
    /// selection stays in 0 to this minus one.
    /// </summary>
    private int ingredientsUnlocked = 3;
    public GameObject[] ingredientsGameobjects;
    /// <summary>
    /// uncookedDishes, finishedDishes, serveDishes, dishesScore and displayNames are read at the
    /// same index: the oven turns uncookedDishes[i] into finishedDishes[i], and checkout scores
    /// serveDishes[i] with dishesScore[i].
    /// </summary>
    public GameObject[] uncookedDishes;
    public GameObject[] finishedDishes;
    public GameObject[] platedDishes;
    /// <summary>
    /// Entries are found by the joined name plate.name + held name, e.g. a plate named A with a
    /// held item B matches an entry named AB.
    /// </summary>
    public GameObject[] platedDishesAndSide;
    public GameObject[] platedDishesAndCondiment;
    public GameObject[] serveDishes;
    public int[] dishesScore;
    public string[] displayNames;
    public GameObject plateObject;

    /// <summary>
    /// Last touched map piece (layer 10), loose object (layer 11) and plate (layer 12); each is set
    /// in OnTriggerStay, and all three are cleared together on any exit.
    /// </summary>
    private GameObject colliderMap;
    private GameObject colliderObject;
    private GameObject currentObject;
    public GameObject objectPlaceholder;
    private GameObject plate;

    /// <summary>
    /// Set by Space at the storage; while it holds, holding Space opens the menu and releasing
    /// Space spawns the chosen ingredient.
    /// </summary>
    private bool storageIsOpen;

    public GameObject UIScroll;
    public UnityEngine.UI.ScrollRect selectionScroll;
    private bool uiOpen;
    private int currentIngredient;
    public RectTransform arrow;
    private bool ovenIsOn;
    /// <summary>
    /// Time.time when food went in; it can be taken out only once more than 10 seconds have passed.
    /// </summary>
    private float timePutInOven;
    /// <summary>
    /// The finished copy made when food goes in, left at the prefab's position until it is taken
    /// out.
    /// </summary>
    private GameObject objectOutOfOven;

    public UnityEngine.UI.Text orderText;
    private string order;
    private int orderNumber;
    /// <summary>
    /// Time.time when the current order was drawn; a serve within 7 seconds of it earns one extra
    /// point.
    /// </summary>
    public float orderTimer;
    /// <summary>
    /// Time.time at Start; the score scene loads once more than 300 seconds have passed.
    /// </summary>
    public float gameTimer;

    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < ingredientsUnlocked; i++)
        {
            ingredients[i].gameObject.SetActive(true);
        }

        for (int i = ingredientsUnlocked; i < ingredients.Length; i++)
        {
            ingredients[i].gameObject.SetActive(false);
        }

        // The first order is drawn here, so order is set before checkout compares any names.
        GenerateOrder();
        gameTimer = Time.time;
        
    }

    // Update is called once per frame
    void Update()
    {
        if (uiOpen)
        {
            // Keeps the arrow 0.25 units left of the selected button.
            arrow.position = new Vector3(ingredients[currentIngredient].transform.position.x - .25f, ingredients[currentIngredient].transform.position.y, //Setting the position of the arrow
                                        ingredients[currentIngredient].transform.position.z);
            UIScroll.SetActive(true);

            //If up and down arrow key is pressed move arrow to the correct vertical position
            if (Input.GetKeyDown(KeyCode.UpArrow))
            {
                if (currentIngredient > 0)
                {
                    currentIngredient--;
                }
            }
            else if (Input.GetKeyDown(KeyCode.DownArrow))
            {
                // Stops at the last unlocked ingredient, e.g. with 3 unlocked the index stays in 0
                // to 2.
                if (currentIngredient < ingredientsUnlocked - 1)
                {
                    currentIngredient++;
                }
            }
        }
        else //Else when the U.I is closed
        {
            // The scroll is reset to the top every frame while closed, so the menu reopens at its
            // start.
            selectionScroll.verticalNormalizedPosition = 1; //Set the U.I's vertical position to the top
            UIScroll.SetActive(false);
        }

        if(currentObject != null)
        {
            // The carried item floats 0.25 units above the placeholder and takes its rotation.
            currentObject.transform.position = new Vector3(objectPlaceholder.transform.position.x,
                                               objectPlaceholder.transform.position.y + .25f,
                                               objectPlaceholder.transform.position.z);

            currentObject.transform.rotation = objectPlaceholder.transform.rotation;
        }

        //If space is pressed
        if (Input.GetKeyDown(KeyCode.Space))
        {
            //If there is an object available and you are not holding anything, pick it up
            if (colliderObject != null && currentObject == null)
            {
                // A loose object takes priority over a plate; both need empty hands.
                currentObject = colliderObject;
            }
            //If there is a plate available and you are not holding anything, pick it up
            else if (plate != null && currentObject == null)
            {
                currentObject = plate;
            }
            // If there is no object ready and you are holding something
            else if (colliderObject == null && currentObject != null && colliderMap != null)
            {
                // Puts the item in the oven
                if (colliderMap.name == "oven")
                {
                    // The held raw dish is swapped for the finished dish at the same index;
                    // setting ovenIsOn inside the loop blocks any further match, so only one dish
                    // cooks at a time.
                    for (int i = 0; i < uncookedDishes.Length; i++)
                    {
                        if (currentObject.name == uncookedDishes[i].name && !ovenIsOn)
                        {
                            // The finished copy is made now and kept in objectOutOfOven until it
                            // is taken out.
                            objectOutOfOven = Instantiate(finishedDishes[i]);
                            objectOutOfOven.transform.position = finishedDishes[i].transform.position;
                            objectOutOfOven.name = finishedDishes[i].name;
                            ovenIsOn = true;
                            Destroy(currentObject);

                            timePutInOven = Time.time;
                        }
                    }
                }
                //Serves the order
                if (colliderMap.name == "checkout")
                {
                    // Only items listed in serveDishes count here, and any such item is destroyed
                    // whether or not it matches the order.
                    for (int i = 0; i < serveDishes.Length; i++)
                    {
                        if (currentObject.name == serveDishes[i].name)
                        {
                            //If the dish has been ordered
                            if (currentObject.name == order)
                            {
                                // Example: a dish worth 2 served 5 seconds after the order adds 3,
                                // while at 8 seconds it adds 2.
                                if(Time.time < orderTimer + 7f)
                                {
                                    GameInfo.score += dishesScore[i] + 1;
                                }
                                else
                                {
                                    GameInfo.score += dishesScore[i];
                                }
                                
                                Debug.Log("Score is: " + GameInfo.score);
                                // A correct serve draws a new order and restarts orderTimer; a
                                // wrong one costs a point and keeps the same order.
                                GenerateOrder();
                            }
                            else
                            {
                                GameInfo.score--;
                                Debug.Log("Score is: " + GameInfo.score);
                            }

                            Destroy(currentObject);
                        }
                    }
                }

                // Destroys the item in the trash bin
                if (colliderMap.name == "trash")
                {
                    // The trash destroys the item, and the branches below run only for other map
                    // pieces.
                    Destroy(currentObject);
                }
                else if (plate == null)
                {
                    // With no plate in reach, the item is set one unit above the touched map piece
                    // and released.
                    currentObject.transform.position = new Vector3(colliderMap.transform.position.x,
                                                                  (colliderMap.transform.position.y + 1), //Set object location to the top of another opject
                                                                   colliderMap.transform.position.z);

                    currentObject.transform.rotation = colliderMap.transform.rotation;

                    currentObject = null;
                }
                else if(plate != null)
                {
                    // An untagged plate takes a finished dish; a plate tagged hasFood takes a side
                    // or condiment whose joined name matches.
                    if(plate.tag != "hasFood")
                    {
                        for(int i = 0; i < platedDishes.Length; i ++)
                        {
                            // Plate and dish are replaced by one combined object that stays in
                            // hand.
                            if(currentObject.name == finishedDishes[i].name)
                            {
                                Destroy(plate);
                                Destroy(currentObject);

                                currentObject = Instantiate(platedDishes[i]);
                                currentObject.name = platedDishes[i].name; //Changing the  object name to the normal name
                            }
                        }
                    }
                    else if(plate.tag == "hasFood")
                    {
                        for (int i = 0; i < platedDishesAndSide.Length; i ++)
                        {
                            if (plate.name + currentObject.name == platedDishesAndSide[i].name)
                            {
                                Destroy(currentObject);
                                Destroy(plate);

                                currentObject = Instantiate(platedDishesAndSide[i]);
                                currentObject.name = platedDishesAndSide[i].name; //Changing the  object name to the normal name
                            }
                        }

                        // This is the same joined-name lookup, this time against the condiment
                        // combinations.
                        for (int i = 0; i < platedDishesAndCondiment.Length; i++)
                        {
                            if (plate.name + currentObject.name == platedDishesAndCondiment[i].name)
                            {
                                Destroy(currentObject);
                                Destroy(plate);

                                currentObject = Instantiate(platedDishesAndCondiment[i]);
                                currentObject.name = platedDishesAndCondiment[i].name; //Changing the  object name to the normal name
                            }
                        }
                    }
                }
            }
            else if (colliderMap != null && currentObject == null)
            {
                // With empty hands, Space at the storage opens the menu, at the oven takes out
                // food, and at the dishes spawns a plate.
                if (colliderMap.name == "Storage")
                {
                    storageIsOpen = true;
                }
                //If the oven has food already in it, take it out, but only after 10 seconds
                else if (colliderMap.name == "oven")
                {
                    // Example: food put in at 20 s can be taken out from just after 30 s; earlier
                    // presses do nothing.
                    if (ovenIsOn && Time.time > timePutInOven + 10)
                    {
                        currentObject = objectOutOfOven;
                        ovenIsOn = false;
                        objectOutOfOven = null;
                    }
                }
                else if (colliderMap.name == "dishes")
                {
                    // The new plate is renamed to the prefab name so later name checks find it.
                    currentObject = Instantiate(plateObject);
                    currentObject.name = plateObject.name;
                }
            }
        }
        //https://discussions.unity.com/t/how-to-pause-a-screen-while-selecting-items-from-a-period/171966/16

        if (storageIsOpen && Input.GetKey(KeyCode.Space))
        {
            // While Space is held after opening storage the menu shows; Update draws it from the
            // next frame.
            uiOpen = true;
        }

        if (storageIsOpen && Input.GetKeyUp(KeyCode.Space))
        {
            // Releasing Space closes the menu and spawns the selected ingredient into the hand.
            CloseUI();
        }

        if(Time.time > gameTimer + 300)
        {
            SceneManager.LoadScene("ScoreScene");
        }
    }

    /// <summary>
    /// Each layer is checked on its own, and the latest contact on a layer overwrites the earlier
    /// one.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        //Check if the object hit the "Map Collider"
        if (other.gameObject.layer == 10)
        {
            colliderMap = other.gameObject;
        }

        //Check if the object hit the "Objects"
        if (other.gameObject.layer == 11)
        {
            colliderObject = other.gameObject;
        }

        //Check if object hit the "Plates"
        if (other.gameObject.layer == 12)
        {
            plate = other.gameObject;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        // Any exit clears all three contacts, even if another collider is still touched, until
        // OnTriggerStay sets them again.
        colliderObject = null;
        colliderMap = null;
        plate = null;
        
        // Leaving the storage while it is open closes the menu and hands out the selected
        // ingredient, as releasing Space would.
        if(storageIsOpen)
        {
            CloseUI();
        }
    }

    private void CloseUI()
    {
        storageIsOpen = false;
        uiOpen = false;
        // currentObject is overwritten by the new ingredient, and the selection then resets to the
        // first entry.
        currentObject = Instantiate(ingredientsGameobjects[currentIngredient]); //Instantiate the ingredients
        currentObject.name = ingredientsGameobjects[currentIngredient].name; //Change the instantiated ingredients's name
        currentIngredient = 0; //Reseting the current selection count
    }

    private void GenerateOrder()
    {
        // Integer Random.Range excludes the maximum, so orderNumber is 1, 2 or 3 and index 0 of
        // serveDishes and displayNames is never ordered.
        orderNumber = Random.Range(1, 4);
        order = serveDishes[orderNumber].name;

        orderText.text = displayNames[orderNumber];
        // Restarts the bonus window for the new order.
        orderTimer = Time.time;

    }
}

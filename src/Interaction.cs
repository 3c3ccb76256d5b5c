/*
 * Drives the player's held item. Each frame, currentObject is snapped to objectPlaceholder and
 * mirrored into Scoreboard.playerObject, unless a station has set movingOven and its item becomes
 * the held one. Trigger callbacks remember one layer-10 and one layer-11 object in reach. Space
 * then picks up, puts down, opens storage, fetches a plate or fills a bowl, depending on which are
 * present and whether the hands are full. Bowl contents live in foodStorage, and their text goes
 * to FruitSaladCheck for Serve to match against orders.
 */
using UnityEngine;
using UnityEngine.UI;

public class Interaction : MonoBehaviour
{
    /// <summary>
    /// Set by any OnTriggerStay and cleared only when a layer-10 object exits; Space is read only
    /// while it is true.
    /// </summary>
    bool triggerActive;
    GameObject mapTrigger;
    GameObject objectTrigger;
    GameObject currentObject;
    public GameObject objectPlaceholder;
    public GameObject[] ingredients;
    public GameObject[] cookedIngredients;
    public GameObject dish;
    public Text ingredientText;
    public Image pointer;
    /// <summary>
    /// Storage menu selection as an index into ingredients, kept between 0 and ingredients.Length -
    /// 1 and reset after each pick.
    /// </summary>
    int pointerPos;
    bool UIActive;
    float distance = 16;
    public GameObject canvas;
    float timer = -1;
    public GameObject ovenProduct;
    public GameObject[] fruitSaladObjects = new GameObject[2];
    foodStorage[] fruitSalad = new foodStorage[2];
    public GameObject garbage;
    public Animator storageAnimator;

    // Start is called before the first frame update
    void Start()
    {
        // Both bowls take the level's type; for a FruitSalad bowl the constructor also appends "1"
        // to the bowl object's name.
        if (LevelsUnlocked.currentLevel == 1)
        {
            //level 1
            fruitSalad[0] = new foodStorage(fruitSaladObjects[0], "FruitSalad");
            fruitSalad[1] = new foodStorage(fruitSaladObjects[1], "FruitSalad");
        }
        if (LevelsUnlocked.currentLevel == 2)
        {
            //level 2
            fruitSalad[0] = new foodStorage(fruitSaladObjects[0], "CookieBowl");
            fruitSalad[1] = new foodStorage(fruitSaladObjects[1], "CookieBowl");
        }


        ingredientText.text = "Ingredients\n\n";
        Scoreboard.dishes = new string[ingredients.Length];
        // FryingScript and OvenScript read these arrays and look up raw and cooked prefabs by the
        // same index.
        Scoreboard.ingredients = ingredients;
        Scoreboard.cookedIngredients = cookedIngredients;
        // Each ingredient is listed with its last name character dropped, and the same trimmed
        // names fill Scoreboard.dishes.
        for (int i = 0; i < ingredients.Length; i++) {
            ingredientText.text += ingredients[i].name.Substring(0, ingredients[i].name.Length - 1) + "\n";
            Scoreboard.dishes[i] = ingredients[i].name.Substring(0, ingredients[i].name.Length - 1);
        }
        canvas.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (UIActive) {
            storageAnimator.SetBool("OpenStorage", true);
            canvas.SetActive(true);
            if (Input.GetKeyDown(KeyCode.DownArrow) && pointerPos < ingredients.Length - 1)
            {
                pointerPos++;
            }
            if (Input.GetKeyDown(KeyCode.UpArrow) && pointerPos > 0)
            {
                pointerPos--;
            }
            // Example: pointerPos 2 places the pointer at y = -51.4 - 2 * 16 = -83.4.
            pointer.rectTransform.localPosition = new Vector3(pointer.rectTransform.localPosition.x, -51.4f - (pointerPos * distance), 0);
        }

        // Set by Serve after a bowl is served and by the garbage branch; the matching bowl is
        // emptied and FruitSaladCheck is rewritten with zero counts.
        if (Scoreboard.resetBowl != null) {
            Debug.Log("Step 1");

            for (int i = 0; i < 2; i++)
            {
                if (Scoreboard.resetBowl == fruitSaladObjects[i]) {
                    fruitSalad[i].resetBowl();
                    Debug.Log("Items are" + fruitSalad[i].getContents());
                    Scoreboard.resetBowl = null;
                    FruitSaladCheck.setFruits((fruitSalad[i].getType() == "CookieBowl" ? "Cookie: \n" : "Fruit Salad: \n") + fruitSalad[i].getContents());
                    break;
                }
            }
        }

        // Raised by a cooking station that took the held item; the held object is destroyed and
        // the flag cleared, which FryingScript waits to see.
        if (Scoreboard.destroyItem) {
            Destroy(currentObject);
            Scoreboard.destroyItem = false;
        }
        // Set by OvenScript when it takes a mixing bowl: the bowl is moved 20 units down and
        // released from the hand.
        if (Scoreboard.setObjectNull) {
            currentObject.transform.position -= new Vector3(0, 20, 0);
            currentObject = null;
            Scoreboard.setObjectNull = false;
        }
        if (currentObject != null) {
            currentObject.transform.position = objectPlaceholder.transform.position;
            currentObject.transform.rotation = objectPlaceholder.transform.rotation;
        }
        // Runs after the placeholder snap, so an item handed over by movingOven reaches the hand
        // on the next frame; otherwise playerObject mirrors currentObject, which is how stations
        // see what is held.
        if (Scoreboard.movingOven) {
            currentObject = Scoreboard.playerObject;
            Scoreboard.movingOven = false;
        } else {
            Scoreboard.playerObject = currentObject;
        }
        if (triggerActive) {
            if (Input.GetKeyDown(KeyCode.Space)) {
                if (objectTrigger != null && mapTrigger != null && currentObject == null) { // picking up items and dishes
                    currentObject = objectTrigger;
                    // If the picked-up object is a bowl, its contents text goes into
                    // FruitSaladCheck now, and Serve later compares that text.
                    for (int i = 0; i < fruitSalad.Length; i++)
                    {
                        // Level 01 : = "FruitSalad"
                        // Level 02 : = "CookieBowl"
                        if (currentObject.gameObject.name == fruitSalad[i].storageObject.name)
                        {
                            if (fruitSalad[i].getType() == "FruitSalad")
                            {
                                Debug.Log(currentObject.gameObject.name.Substring(currentObject.gameObject.name.Length));
                                FruitSaladCheck.setFruits("Fruit Salad: \n" + fruitSalad[i].getContents());
                                break;
                            }
                            if (fruitSalad[i].getType() == "CookieBowl")
                            {
                                FruitSaladCheck.setFruits("Cookie: \n" + fruitSalad[i].getContents());
                                break;

                            }
                            Debug.Log(FruitSaladCheck.getFruits());
                        }
                    }
                    // Clears the surface's "hasFood" tag so something can be placed there again.
                    mapTrigger.tag = "Untagged";


                }
                else if (objectTrigger == null && currentObject != null && mapTrigger != null) { // putting down items and dishes on tables
                    // At the garbage, a bowl is kept and flagged for emptying through resetBowl,
                    // while any other item is destroyed.
                    if (mapTrigger.name == garbage.name) {
                        if (currentObject == fruitSaladObjects[0] || currentObject == fruitSaladObjects[1]) {
                            Scoreboard.resetBowl = currentObject;
                            Debug.Log("Bowl should reset");
                        } else {
                            Destroy(currentObject);
                        }
                    }
                    else if (mapTrigger.tag != "hasFood" && mapTrigger.name != "Oven") {
                        currentObject.transform.position = mapTrigger.transform.position + new Vector3(0, 2.25f, 0);
                        currentObject.transform.eulerAngles = new Vector3(0, 0, 0);
                        currentObject = null;
                        mapTrigger.tag = "hasFood";
                    }
                }
                else if (objectTrigger == null && currentObject == null && mapTrigger != null) { // Hotbar and some other features
                    // Opening storage only raises UIActive; releasing Space or leaving the trigger
                    // calls closeUI, which spawns the selected ingredient in the hand.
                    if (mapTrigger.name == "Storage") {
                        UIActive = true;
                    }
                    if (mapTrigger.name == "oven" && timer > 5) {
                        timer = -1;
                        currentObject = ovenProduct;
                        ovenProduct = null;
                    }
                    if (mapTrigger.name == "sink") {
                        
                        // The sink hands over a new dish instance named "plate", the name the dish
                        // branch below looks for.
                        currentObject = Instantiate(dish);
                        currentObject.name = "plate";
                    }
                }
                else if (objectTrigger != null && currentObject != null && mapTrigger != null) {
                    // An item whose name ends in "1" goes onto a plate only if posDish finds a
                    // free slot; it is then parented to the plate with its BoxCollider off.
                    if (currentObject.name.Substring(currentObject.name.Length - 1) == "1" && objectTrigger.name == "plate") {
                        if (posDish()) {
                            currentObject.transform.eulerAngles = new Vector3(0, 0, 0);
                            currentObject.transform.SetParent(objectTrigger.transform);
                            currentObject.GetComponent<BoxCollider>().enabled = false;
                            currentObject = null;
                        }
                    }
                    else if (currentObject.name.Substring(currentObject.name.Length - 1) == "F") {
                        for (int i = 0; i < fruitSalad.Length; i++) {
                            if (fruitSalad[i].compareName(objectTrigger.name)) {
                                if (fruitSalad[i].storageObject.tag != "hasFood") {
                                    fruitSalad[i].storageObject.tag = "hasFood";
                                }
                                fruitSalad[i].addItem(currentObject.name.Substring(0, currentObject.name.Length - 1));

                                Destroy(currentObject);
                            }
                        }
                    }

                }
            }
            if (Input.GetKeyUp(KeyCode.Space)) {
                if (UIActive) {
                    closeUI();
                }
            }
        }
    }

    /// <summary>
    /// Only the first layer-10 and the first layer-11 object are kept until an exit clears them.
    /// </summary>
    private void OnTriggerStay(Collider other) {
        if (other.gameObject.layer == 10 && mapTrigger == null) {
            mapTrigger = other.gameObject;
            
        } else if (other.gameObject.layer == 11 && objectTrigger == null) {
            objectTrigger = other.gameObject;
        }
        triggerActive = true;
    }

    private void OnTriggerExit(Collider other) {
        // A layer-10 exit drops both references, so leaving a surface also forgets any object on
        // it.
        if (other.gameObject.layer == 10) {
            triggerActive = false;
            mapTrigger = null;
            objectTrigger = null;
        }
        if (other.gameObject.layer == 11) {
            objectTrigger = null;
        }
        // Any exit closes storage, which also hands out the selected ingredient.
        closeUI();
    }

    void closeUI() {
        if (UIActive) {
            storageAnimator.SetBool("OpenStorage", false);
            UIActive = false;
            canvas.SetActive(false);
            // Renamed to the prefab's name because Instantiate adds "(Clone)", and name matching
            // elsewhere relies on the exact suffix.
            currentObject = Instantiate(ingredients[pointerPos]);
            currentObject.name = ingredients[pointerPos].name;
            pointerPos = 0;
        }
    }

    /// <summary>
    /// Reads the plate tag's leading digit as dishes already placed: "0..." takes the first slot
    /// and becomes "1Dishes"; "1..." takes the slot 0.35 along x and becomes "2Dishes"; any other
    /// digit returns false.
    /// </summary>
    bool posDish() {
        int yOffset = 0;
        for (int i = 0; i < 2; i++) {
            if (i == int.Parse(objectTrigger.tag.Substring(0, 1))) {
                objectTrigger.tag = (i + 1) + "Dishes";
                if (i > 1) {
                    yOffset = 1;
                    i -= 2;
                }
                currentObject.transform.localPosition = objectTrigger.transform.localPosition - new Vector3(0.15f, 0.2f, 0) + new Vector3(i * 0.35f, 0, yOffset * 0.35f);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Counts kept per bowl: five fruit counters for "FruitSalad" or three cookie counters for
    /// "CookieBowl", chosen by type, while the other set stays null.
    /// </summary>
    public class foodStorage {

        public GameObject storageObject;
        string type;
        int[] fruits;
        string[] fruitNames;

        string output;

        int[] cookies;
        string[] cookieNames;


        public foodStorage(GameObject currentObject, string objectType)
        {
            storageObject = currentObject;
            type = objectType;
            if (objectType == "FruitSalad")
            {
                fruits = new int[5];
                fruitNames = new string[] { "Strawberry", "Blueberry", "Pineapple", "Watermelon", "Pear" };
                for (int i = 0; i < fruitNames.Length; i++)
                {
                    fruits[i] = 0;
                }
                // Appending "1" lets a served fruit bowl pass Serve's check that the name ends in
                // "1".
                storageObject.name += "1";
            }
            if (objectType == "CookieBowl") {
                cookies = new int[3];
                cookieNames = new string[] { "Dough", "Chocolate", "Nuts" };
                for (int i = 0; i < cookieNames.Length; i++)
                {
                    cookies[i] = 0;
                }
            }
        }

        public void resetBowl()
        {
            if (type == "FruitSalad")
            {
                for (int i = 0; i < fruitNames.Length; i++)
                {
                    Debug.Log("Setting things to 0");
                    fruits[i] = 0;

                }
            }
            if (type == "CookieBowl")
            {
                cookies = new int[3];

                for (int i = 0; i < cookieNames.Length; i++)
                {
                    cookies[i] = 0;
                }
            }
        }

        public bool compareName(string name) {
            if (name == storageObject.name) {
                return true;
            } else {
                return false;
            }
        }

        public string getType() { return type; }

        /// <summary>
        /// Example: counts 2, 0, 1, 0, 2 total 5, so the item is ignored; at a total of 4 the
        /// matching counter rises by one, and unknown names change nothing.
        /// </summary>
        public void addItem(string itemName) {
            string[] tempNames = new string[] { "" };
            int[] tempInts = new int[] { -1 };
            if (type == "FruitSalad")
            {
                tempNames = fruitNames;
                tempInts = fruits;
            }
            if (type == "CookieBowl")
            {
                tempNames = cookieNames;
                tempInts = cookies;
            }


            int count = 0;
            for (int i = 0; i < tempNames.Length; i++) {
                count += getCount(tempNames[i]);
            }
            if (count < 5) {
                for (int i = 0; i < tempNames.Length; i++)
                {
                    if (itemName == tempNames[i])
                    {
                        tempInts[i]++;
                    }
                }
            }
            
        }

        public int getCount(string itemName) {
            string[] tempNames = new string[] { "" };
            int[] tempInts = new int[] { -1 };
            if (type == "FruitSalad")
            {
                tempNames = fruitNames;
                tempInts = fruits;
            }
            if (type == "CookieBowl")
            {
                tempNames = cookieNames;
                tempInts = cookies;
            }
            for (int i = 0; i < tempInts.Length; i++) {
                if (itemName == tempNames[i]) {
                    return tempInts[i];
                }
            }
            return -1;
        }

        /// <summary>
        /// Lines read "Name: count" in list order, the same format Serve's fruitBowl.getFruit and
        /// addCookie produce, so orders match by plain string equality.
        /// </summary>
        public string getContents()
        {
            string[] tempNames = new string[] { "" };
            int[] tempInts = new int[] { -1 };
            Debug.Log("Type is: " + type);
            if (type == "FruitSalad")
            {
                tempNames = fruitNames;
                tempInts = fruits;
            }
            if (type == "CookieBowl")
            {
                tempNames = cookieNames;
                tempInts = cookies;
            }

            output = "";
            for (int i = 0; i < tempInts.Length; i++)
            {
                output += tempNames[i] + ": " + tempInts[i] + "\n";
            }

            return output;

        }
    }
}

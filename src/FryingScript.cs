/*
 * Runs a frying station. Pressing Space inside its trigger switches to the station camera. If the
 * basket is raised and the held item matches, it loads the raw prefab plus a cooked copy 20 units
 * below. In that view the arrow keys move the basket. Once three seconds of cooking have added up,
 * the raw object is destroyed and the cooked copy is lifted into place. Scoreboard links this
 * script to Interaction: destroyItem deletes the held item, and playerObject with movingOven hands
 * the food back.
 */
using UnityEngine;

public class FryingScript : MonoBehaviour {
    public GameObject player;
    public GameObject fryingBasket;
    public GameObject cookTrigger;
    /// <summary>
    /// True while an object named "Player" is inside this collider.
    /// </summary>
    bool playerTrigger;
    /// <summary>
    /// True while the station view is active; it gates the basket keys and makes the next Space
    /// leave.
    /// </summary>
    bool canLeave;
    public GameObject camMain;
    public GameObject camOven;
    public GameObject camObject;
    /// <summary>
    /// Seconds cooked for the current load; it is cleared only when food is taken.
    /// </summary>
    float timer;
    bool isCooking;
    GameObject ovenProduct;
    GameObject ovenOutput;
    public GameObject foodPos;
    bool once;
    /// <summary>
    /// Set after loading until Interaction clears Scoreboard.destroyItem; until then the player is
    /// hidden rather than deactivated.
    /// </summary>
    bool waitingForDestroy;

    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        if (isCooking) {
            timer += Time.deltaTime;
            if (timer > 3 && !once) {
                Object.Destroy(ovenProduct);
                ovenProduct = ovenOutput;
                ovenProduct.transform.position += new Vector3(0, 20, 0);
                once = true;
            }
        }
        // Once Interaction has destroyed the held object and cleared destroyItem, the player is
        // shown again and then deactivated.
        if (waitingForDestroy && !Scoreboard.destroyItem) {
            player.GetComponent<MeshRenderer>().enabled = true;
            player.SetActive(false);
            waitingForDestroy = false;
        }
        if (Input.GetKeyDown(KeyCode.Space)) {
            
            // Checked first, so in the station view Space always leaves, even while the player is
            // still inside the trigger.
            if (canLeave) {
                camObject.transform.position = camMain.transform.position;
                camObject.transform.rotation = camMain.transform.rotation;
                player.SetActive(true);
                canLeave = false;

            } else if (playerTrigger) {
                camObject.transform.position = camOven.transform.position;
                camObject.transform.rotation = camOven.transform.rotation;
                if (ovenProduct == null && Scoreboard.playerObject != null) {
                    if (fryingBasket.transform.localPosition.y > 4.3f) {
                        Debug.Log("2");
                        for (int i = 0; i < Scoreboard.ingredients.Length; i++) {
                            Debug.Log("3");
                            // A match needs the held name to end in "0" and, without its last
                            // character, to equal a cooked prefab's name without its last
                            // character; the raw prefab at that index goes into the basket.
                            if (Scoreboard.playerObject.name.Substring(Scoreboard.playerObject.name.Length - 1) == "0" && Scoreboard.playerObject.name.Substring(0, Scoreboard.playerObject.name.Length - 1) == Scoreboard.cookedIngredients[i].name.Substring(0, Scoreboard.cookedIngredients[i].name.Length - 1)) {
                                Debug.Log("4");
                                ovenProduct = Instantiate(Scoreboard.ingredients[i], foodPos.transform.position, Quaternion.Euler(Vector3.zero), cookTrigger.transform);
                                ovenProduct.name = Scoreboard.ingredients[i].name;
                                // The cooked copy waits 20 units below under cookTrigger, so it
                                // moves with the basket until the swap lifts it.
                                ovenOutput = Instantiate(Scoreboard.cookedIngredients[i], foodPos.transform.position - new Vector3(0, 20f, 0), Quaternion.Euler(Vector3.zero), cookTrigger.transform);
                                ovenOutput.name = Scoreboard.cookedIngredients[i].name;
                                Scoreboard.destroyItem = true;
                                waitingForDestroy = true;
                                break;
                            }
                        }

                    }
                }
                if (waitingForDestroy) {
                    player.GetComponent<MeshRenderer>().enabled = false;
                }
                if (!waitingForDestroy) {
                    player.SetActive(false);
                }
                canLeave = true;
            }

        }
        if (canLeave) {
            // The basket moves 0.15 local units per frame while the key is held, staying roughly
            // between 3.2 and 4.5; loading and taking food both need it above 4.3.
            if (Input.GetKey(KeyCode.UpArrow) && fryingBasket.transform.localPosition.y < 4.5f) {
                fryingBasket.transform.localPosition += new Vector3(0, 0.15f, 0);
            }
            if (Input.GetKey(KeyCode.DownArrow) && fryingBasket.transform.localPosition.y > 3.2f) {
                fryingBasket.transform.localPosition -= new Vector3(0, 0.15f, 0);
            }
            if (Input.GetKeyDown(KeyCode.E)) {
                // Taking food needs the basket raised, something in it and empty hands; the item is
                // unparented and handed over through movingOven, which Interaction picks up on its
                // next Update.
                if (fryingBasket.transform.localPosition.y > 4.3f && Scoreboard.playerObject == null && ovenProduct != null) {
                    camObject.transform.position = camMain.transform.position;
                    camObject.transform.rotation = camMain.transform.rotation;
                    player.SetActive(true);
                    canLeave = false;
                    Debug.Log("Time cooked: " + timer);
                    ovenProduct.transform.parent = null;
                    Scoreboard.playerObject = ovenProduct;
                    Scoreboard.movingOven = true;
                    // Taken out before three seconds, the cooked copy waiting below is not needed.
                    if (!once) {
                        Object.Destroy(ovenOutput);
                    }
                    ovenProduct = null;
                    ovenOutput = null;
                    isCooking = false;
                    once = false;
                    timer = 0;
                }
            }

        }
    }
    private void OnTriggerEnter(Collider other) {
        if (other.gameObject.name == "Player") {
            playerTrigger = true;
        }
        // Cooking counts only when an object named like cookTrigger enters while something is
        // loaded; leaving pauses the timer without resetting it.
        if (other.gameObject.name == cookTrigger.name && ovenProduct != null) {
            isCooking = true;
            Debug.Log("Cooking");
        }
    }
    private void OnTriggerExit(Collider other) {
        if (other.gameObject.name == "Player") {
            playerTrigger = false;
        }
        if (other.gameObject.name == cookTrigger.name) {
            isCooking = false;
            Debug.Log("Not cooking");
        }
    }
}

/*
 * Runs an oven station while the player is inside its trigger. Space with a held "MixingBowl"
 * takes the bowl in and appends "1" to its name. Space with a held item matching a cooked prefab
 * creates that cooked prefab, while Scoreboard.destroyItem removes the held item. After more than
 * five seconds, Space with empty hands returns the product through playerObject and movingOven.
 */
using UnityEngine;

public class OvenScript : MonoBehaviour
{
    /// <summary>
    /// -1 means idle; loading sets it to 0, and Update counts it up until it reaches at least 5.
    /// </summary>
    float timer = -1;
    GameObject ovenProduct;
    bool canTakeItem;
    Animator controller;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (timer >= 0 && timer < 5) {
            timer += Time.deltaTime;
        }
        if (canTakeItem) {
            if (Input.GetKeyDown(KeyCode.Space)) {
                if (ovenProduct == null && Scoreboard.playerObject != null) {
                    if (Scoreboard.playerObject.name == "MixingBowl" &&  timer == -1) {
                        timer = 0;
                        ovenProduct = Scoreboard.playerObject;
                        // Interaction lowers the bowl 20 units and drops it from the hand; the
                        // oven keeps its own reference.
                        Scoreboard.setObjectNull = true;
                        ovenProduct.name += "1";

                    } else {
                        for (int i = 0; i < Scoreboard.ingredients.Length; i++) {
                            // Same name rule as FryingScript, but the cooked prefab is created
                            // directly with no raw stage.
                            if (Scoreboard.playerObject.name.Substring(Scoreboard.playerObject.name.Length - 1) == "0" && Scoreboard.playerObject.name.Substring(0, Scoreboard.playerObject.name.Length - 1) == Scoreboard.cookedIngredients[i].name.Substring(0, Scoreboard.cookedIngredients[i].name.Length - 1) && timer == -1) {
                                timer = 0;
                                ovenProduct = Instantiate(Scoreboard.cookedIngredients[i]);
                                ovenProduct.name = Scoreboard.cookedIngredients[i].name;
                                Scoreboard.destroyItem = true;
                                break;
                            }
                        }
                    }



                } else {
                    if (timer > 5 && Scoreboard.playerObject == null) {
                        timer = -1;
                        Scoreboard.movingOven = true;
                        Scoreboard.playerObject = ovenProduct;
                        ovenProduct = null;
                    }
                }
            }
        }

    }
    private void OnTriggerEnter(Collider other) {
        canTakeItem = true;
    }
    private void OnTriggerExit(Collider other) {
        canTakeItem = false;
    }

}

/*
 * Runs a stove mini-game: at the stove, Space switches to the stove camera and puts held raw food
 * on it, F flips the food, and E takes it out. Top and bottom cook times build up separately,
 * depending on which side faces down. Two copies are spawned, the raw one shown and a cooked one
 * kept 20 units below. On E the cooked copy replaces the raw one only when both sides are in
 * range; otherwise the raw one is handed over. Scoreboard statics pass items to and from the
 * player: playerObject is the held item, and destroyItem and movingOven are flags.
 */
using UnityEngine;

public class Stove : MonoBehaviour
{
    public GameObject player;
    private bool playerTrigger;
    private bool canLeave;
    public GameObject camMain;
    public GameObject camOven;
    public GameObject camObject;
    private float timer;
    private bool isCooking;
    private GameObject ovenProduct;
    private GameObject ovenOutput;
    public GameObject foodPos;
    /// <summary>
    /// cooked[0] counts time spent unflipped and cooked[1] time spent flipped.
    /// </summary>
    private float[] cooked = new float[2]; //Array for top and bottom of food
                                           // Times for cooked, raw and burnt (tolerance of 2 seconds)
                                           
    private float cookTime = 3;
    private bool once;
    public GameObject text;
    private bool isFlipped;
    private bool waitingForDestroy;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(isCooking)
        {
            timer += Time.deltaTime;
            if(isFlipped)
            {
                // While flipped, cooked[1] grows and the label lists it as bottom; unflipped,
                // cooked[0] grows and is listed as bottom.
                cooked[1] += Time.deltaTime;
                text.GetComponent<TextMesh>().text = "Top: " + cooked[0] + "\n" + "Bottom: " + cooked[1];
            }
            else
            {
                cooked[0] += Time.deltaTime;
                text.GetComponent<TextMesh>().text = "Top: " + cooked[1] + "\n" + "Bottom: " + cooked[0];
            }
        }


        if(waitingForDestroy)
        {
            // Once Scoreboard.destroyItem reads false, the player's renderer is restored and the
            // player is hidden like in the no-food case.
            if(!Scoreboard.destroyItem)
            {
                player.GetComponent<MeshRenderer>().enabled = true;
                player.SetActive(false);
                waitingForDestroy = false;
            }
        }

        // If space is hit at oven while trigger is true
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // canLeave is checked first, so a second Space at the stove returns to the main camera
            // instead of entering again.
            if (canLeave)
            {
                camObject.transform.position = camMain.transform.position;
                camObject.transform.rotation = camMain.transform.rotation;
                player.SetActive(true);
                text.SetActive(false);
                canLeave = false;
            }
            else if (playerTrigger)
            {
                camObject.transform.position = camOven.transform.position;
                camObject.transform.rotation = camOven.transform.rotation;
                
                text.SetActive(true);

                canLeave = true;

                //Putting raw food on the oven
                if (ovenProduct == null && Scoreboard.playerObject != null)
                {
                    Debug.Log("2");
                    for (int i = 0; i < Scoreboard.ingredients.Length; i ++)
                    {
                        Debug.Log("3");
                        // Matches a held item whose name ends in 0 against cookedIngredients[i]
                        // with its last character dropped; the loop runs to ingredients.Length, so
                        // cookedIngredients needs at least as many entries.
                        if (Scoreboard.playerObject.name.Substring(Scoreboard.playerObject.name.Length - 1) == "0" &&
                            Scoreboard.playerObject.name.Substring(0, Scoreboard.playerObject.name.Length - 1) == Scoreboard.cookedIngredients[i].name.Substring(0, Scoreboard.cookedIngredients[i].name.Length - 1))
                        {
                            Debug.Log("4");
                            ovenProduct = Instantiate(Scoreboard.ingredients[i], foodPos.transform.position, Quaternion.Euler(Vector3.zero));
                            ovenProduct.name = Scoreboard.ingredients[i].name;

                            // The cooked copy waits 20 units below the stove until it is either
                            // raised or destroyed on E.
                            ovenOutput = Instantiate(Scoreboard.cookedIngredients[i], foodPos.transform.position - new Vector3(0, 20, 0), Quaternion.Euler(Vector3.zero));
                            ovenOutput.name = Scoreboard.cookedIngredients[i].name;
                            // Asks for the held item to be dropped; until then the player stays
                            // active but unrendered.
                            Scoreboard.destroyItem = true;
                            waitingForDestroy = true;
                            isCooking = true;
                            Debug.Log("Cooking");
                            break;
                        }
                    }
                }

                if(waitingForDestroy)
                {
                    player.GetComponent<MeshRenderer>().enabled = false;
                }

                // When nothing was placed, the player is hidden right away.
                if (!waitingForDestroy)
                {
                    player.SetActive(false);
                }
                
                canLeave = true;
            }
        }

        if(canLeave)
        {
            //If "e" is pressed
            if(Input.GetKeyDown(KeyCode.E) && Scoreboard.playerObject == null && ovenProduct != null)
            {
                // Both sides must be strictly between cookTime and cookTime + 2, that is 3 to 5
                // seconds; e.g. top 4.1 and bottom 3.6 succeed, while top 5.2 fails.
                if(cooked[0] > cookTime && cooked[0] < cookTime + 2 && cooked[1] > cookTime && cooked[1] < cookTime + 2 && once == false)
                {
                    Destroy(ovenProduct);
                    ovenProduct = ovenOutput;
                    // Raises the cooked copy by the 20 units it was spawned below.
                    ovenProduct.transform.position += new Vector3(0, 20, 0);
                    once = true;
                }
                else
                {
                    // The raw or burnt item is handed over, so the cooked copy below is not needed.
                    Destroy(ovenOutput);
                }
                // Put player back to normal
                camObject.transform.position = camMain.transform.position;
                camObject.transform.rotation = camMain.transform.rotation;
                player.SetActive(true);
                canLeave = false;

                // Debug for testing
                Debug.Log("Time cooked: " + timer);

                // Set food in player's hand
                ovenProduct.transform.parent = null;
                // The item goes back to the player through Scoreboard.playerObject, cooked or as
                // it was put in.
                Scoreboard.playerObject = ovenProduct;

                Scoreboard.movingOven = true; // Remove oven
                ovenProduct = null;
                ovenOutput = null;

                // All cook state is reset so the next item starts from zero.
                isCooking = false;
                once = false;
                timer = 0;
                for (int i = 0; i < 2; i++)
                {
                    cooked[i] = 0f;
                }
                text.GetComponent<TextMesh>().text = "Top: " + cooked[1] + "\n" + "Bottom: " + cooked[0];
                text.SetActive(false);
            }

            //If "f" is pressed
            if(Input.GetKeyDown(KeyCode.F) && ovenProduct != null)
            {
                isFlipped = !isFlipped;
                // Subtracting -180 on z adds 180 degrees, turning the food over.
                ovenProduct.transform.localEulerAngles -= new Vector3(0, 0, -180);
            }
        }
    }

    //Detects if the player is touching the trigger
    private void OnTriggerEnter(Collider other)
    {
        // Matches by GameObject name, so only an object named Player arms the stove.
        if (other.gameObject.name == "Player")
        {
            playerTrigger = true;
        }
    }

    //Detects if the player leaves the trigger
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "Player")
        {
            playerTrigger = false;
        }
    }
}

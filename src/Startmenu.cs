using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Startmenu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.anyKeyDown)
        {
            // Fires on the first frame any key or mouse button goes down; a second press before
            // the load finishes starts another async load.
            SceneManager.LoadSceneAsync("Scenes/Gameplay/WafflesScene");
        }
    }
}

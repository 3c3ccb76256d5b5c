using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class SkillTree : MonoBehaviour
{
    public Button[] buttons;

    // Start is called before the first frame update
    void Start()
    {
        // Only the first button gets a listener; its GameObject name must match a name in
        // LevelsUnlocked.names.
        buttons[0].onClick.AddListener(() => { addRecipes(buttons[0].name); });
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Mouse1))
        {
            Debug.Log(LevelsUnlocked.names[1, 1]);
        }
    }

    void addRecipes(string name)
    {
        // Marks every row whose name matches as unlocked; an unknown name changes nothing.
        for(int i = 0; i < LevelsUnlocked.names.GetLength(0); i ++)
        {
            if(name == LevelsUnlocked.names[i, 0])
            {
                LevelsUnlocked.names[i, 1] = "true";
            }
        }
    }
}

using UnityEngine;

public class ScoreScript : MonoBehaviour
{
    public UnityEngine.UI.Text scoreText;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Shows the static score, which carries over from the gameplay scene.
        scoreText.text = "Final score: " + GameInfo.score;
    }
}

public static class GameInfo
{
    public static int score;
}

using UnityEngine;

public class MixingBowl : MonoBehaviour
{
    /// <summary>
    /// Set in the Inspector; unused by the shown scripts.
    /// </summary>
    public string type;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

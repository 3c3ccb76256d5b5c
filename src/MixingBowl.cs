using UnityEngine;

public class MixingBowl : MonoBehaviour
{
    /// <summary>
    /// Set in the Inspector; not read by any script.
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

using UnityEngine;

/// <summary>
/// Placeholder component with empty Start and Update.
/// </summary>
public class Prop : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

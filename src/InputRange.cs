using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds no behaviour; both callbacks are empty.
/// </summary>
public class InputRange : MonoBehaviour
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

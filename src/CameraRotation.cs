using UnityEngine;

/// <summary>
/// Spins the object slowly around its Y axis.
/// </summary>
public class CameraRotation : MonoBehaviour
{
    Transform m_transform;


    // Start is called before the first frame update
    void Start()
    {
        m_transform = transform;
    }

    // Update is called once per frame
    void Update()
    {
        // The step is per frame, not scaled by Time.deltaTime, so speed follows frame rate.
        m_transform.Rotate(new Vector3(0.0f, 0.01f, 0.0f));
    }
}

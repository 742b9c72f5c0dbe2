/*
 * Singleton whose GetMindLight returns a uniformly random entry of the inspector-filled normal
 * array.
 */
using UnityEngine;


public class MindLightList : MonoBehaviour
{
    //静态，方便外部访问
    public static MindLightList Instance { get; private set; }

    public MindLight[] normal;

    private void Awake()
    {
        Instance = this;
    }
    public MindLight GetMindLight()
    {
        return normal[Random.Range(0,normal.Length)];
    }
}

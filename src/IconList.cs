/*
 * Singleton that picks random portrait sprites: GetImage(1) draws from manima, and any other value
 * draws from womanima.
 */
using UnityEngine;

public class IconList : MonoBehaviour
{
    public static IconList Instance { get; private set; }
    private void Awake()
    {
        Instance = this;
    }
    public Sprite[] manima;
    public Sprite[] womanima;
    public Sprite[] spSprite;

    public Sprite GetImage(int n)
    {
        if(n == 1)
        {
            return manima[Random.Range(0,manima.Length)];
        }
        return womanima[Random.Range(0, womanima.Length)];
    }
}

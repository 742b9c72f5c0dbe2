/*
 * A floating UI message that shows text on its first child, can swap its image to noSprite, drifts
 * upward, and then destroys itself after 1.5 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageBox : MonoBehaviour
{
    public Sprite noSprite;
    private float myTime = 1.5f;
    public void SetText(string str)
    {
        transform.GetChild(0).GetComponent<Text>().text = str;
    }
    public void SetText(string str,int n)
    {
        SetText(str);
        var img = GetComponent<Image>();
        // Only n equal to 1 changes the sprite; any other value keeps the current one.
        if (n==1)
        {
            img.sprite = noSprite;
        }
    }
    private void Update()
    {
        transform.Translate(new Vector3(0, Time.deltaTime * 20, 0));
        myTime -= Time.deltaTime;
        if (myTime <= 0)
        {
            Destroy(gameObject);
        }
    }
}

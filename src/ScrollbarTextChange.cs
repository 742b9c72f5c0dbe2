/*
 * Maps a scrollbar's 0–1 position to basicValue + maxScrollbarValue × position, stores the result
 * in value and shows it in the second child's Text in one of three formats.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollbarTextChange : MonoBehaviour
{
    public string m_string;
    public float value = 3;
    public float basicValue = 3;
    public float maxScrollbarValue = 997;
    [Header("显示模式，0显示整数，1显示小数，2显示百分数")]
    public int type = 0;
    [HideInInspector]
    public Text text;
    [HideInInspector]
    public Scrollbar scrollbar;
    public void Start()
    {
        text = transform.GetChild(1).GetComponent<Text>();
        scrollbar = GetComponent<Scrollbar>();
    }

    /// <summary>
    /// Needs Start to have cached text and scrollbar first. A type outside 0–2 updates value only.
    /// </summary>
    public void change()
    {
        if (type == 0)
        {
            // With the defaults, position 0.5 gives 501.5, shown as 501 because the int cast
            // truncates; type 1 shows 501.50 and type 2 shows 50150%.
            text.text = m_string + (int)(basicValue + maxScrollbarValue * scrollbar.value);
        }
        if (type == 1)
        {
            text.text = m_string + (basicValue + (maxScrollbarValue * scrollbar.value)).ToString("f2");
        }
        if (type == 2)
        {
            text.text = m_string + ((basicValue + (maxScrollbarValue * scrollbar.value)) * 100).ToString("f0") + "%";
        }
        value = basicValue + (maxScrollbarValue * scrollbar.value);
    }

}

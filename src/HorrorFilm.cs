/*
 * Editor-created data asset with no methods describing one entry: two flags, an integer level, a
 * float difficulty, a category from the nested five-value enum, a name, an introduction and twelve
 * string arrays in four groups.
 */
using UnityEngine;
using UnityEngine.UI;
[CreateAssetMenu(menuName = "new HorrorFilm", fileName = "Exmple HorrorFilm")]
public class HorrorFilm:ScriptableObject
{
    public bool isCombat;
    public bool isOK;
    public int difficultyLevel;
    public enum horrorFilmType
    {
        综合型,
        科幻侧,
        魔幻侧,
        仙侠侧,
        末世侧
    }
    public horrorFilmType horrorType;
    public string HorrorFilmname="范例";
    public string introduce="范例介绍";
    /// <summary>
    /// Defaults to 5 and is separate from the integer difficultyLevel; neither is derived from the
    /// other here.
    /// </summary>
    public float difficulty = 5;
    /// <summary>
    /// These initializers only set the starting lengths; the inspector can resize each array, so
    /// readers should rely on Length rather than the tooltip count.
    /// </summary>
    [Header("划水队员")]
    [Tooltip("3个")]
    public string[] NoobIntroduce1 = new string[3];
    [Tooltip("3个")]
    public string[] NoobIntroduce2 = new string[1];
    [Tooltip("1个")]
    public string[] NoobIntroduce3 = new string[1];
    [Header("主力队员")]
    [Tooltip("2个")]
    public string[] Introduce1 = new string[2];
    [Tooltip("2个")]
    public string[] Introduce2 = new string[2];
    [Tooltip("1个")]
    public string[] Introduce3 = new string[1];
    [Header("队长")]
    [Tooltip("2个")]
    public string[] PowIntroduce1 = new string[1];
    [Tooltip("2个")]
    public string[] PowIntroduce2 = new string[2];
    [Tooltip("2个")]
    public string[] PowIntroduce3 = new string[1];
    [Header("独行者")]
    [Tooltip("1个")]
    public string[] AloneIntroduce1 = new string[1];
    [Tooltip("1个")]
    public string[] AloneIntroduce2 = new string[1];
    [Tooltip("1个")]
    public string[] AloneIntroduce3 = new string[1];
}

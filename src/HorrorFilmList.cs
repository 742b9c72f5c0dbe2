/*
 * Singleton holding four inspector-filled film pools. GetFilm(n) returns a random film from pool
 * n, and any n outside 0 to 3 falls back to Level0.
 */
using UnityEngine;
//创建恐怖电影的单例
public class HorrorFilmList : MonoBehaviour
{
    //静态，方便外部访问
    public static HorrorFilmList Instance { get; private set; }

    public HorrorFilm[] Level0;
    public HorrorFilm[] Level1;
    public HorrorFilm[] Level2;
    public HorrorFilm[] Level3;

    private void Awake()
    {
        Instance = this;
    }
    /// <summary>
    /// An empty pool makes the index throw, because Random.Range(0, 0) returns 0.
    /// </summary>
    public HorrorFilm GetFilm(int n)
    {
        switch (n)
        {
            case 0:
                return Level0[Random.Range(0, Level0.Length)];
            case 1:
                return Level1[Random.Range(0, Level1.Length)];
            case 2:
                return Level2[Random.Range(0, Level2.Length)];
            case 3:
                return Level3[Random.Range(0, Level3.Length)];
            default:
                return Level0[Random.Range(0, Level0.Length)];
        }
    }
}

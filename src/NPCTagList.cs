/*
 * Singleton tag catalogue. Awake sets Instance, then copies every tag from the four inspector
 * arrays into tagList. GetBasicTag and GetRaceTag each return a uniformly random tag from their
 * own array.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 存储说有所有的标签
/// </summary>
public class NPCTagList : MonoBehaviour
{
    //静态，方便外部访问
    public static NPCTagList Instance { get; private set; }

    public NPCTag[] basicTag;//基础属性标签 
    public  NPCTag[] specialTag;//特殊属性标签
    public NPCTag[] raceTag;//种族标签
    public NPCTag[] superpowerTag; //超能力标签
    /// <summary>
    ///  保存当前所有标签
    /// </summary>
    public List<NPCTag> tagList;
    private void Awake()
    {
        Instance = this;
        InitAllTag();
    }
    /// <summary>
    /// 获取一个基础属性标签
    /// </summary>
    /// <returns></returns>
    public NPCTag GetBasicTag()
    {
        return basicTag[Random.Range(0,basicTag.Length)];
    }
    /// <summary>
    /// 获取一个随机种族
    /// </summary>
    /// <returns></returns>
    public NPCTag GetRaceTag()
    {
        return raceTag[Random.Range(0, raceTag.Length)];
    }
    /// <summary>
    /// 把数组中的信息存储到列表中
    /// </summary>
    public void InitAllTag()
    {
        // Tags are appended in the order basic, special, race, superpower, so with 3 basic and 2
        // special tags the special ones sit at indices 3 and 4. Nothing clears tagList first, so a
        // second call duplicates every tag.
        int n = basicTag.Length;
        for(int i = 0; i < n; i++)
        {
            tagList.Add(basicTag[i]);
        }
        n = specialTag.Length;
        for(int i = 0; i < n; i++)
        {
            tagList.Add(specialTag[i]);
        }
        n = raceTag.Length;
        for(int i = 0; i < n; i++)
        {
            tagList.Add(raceTag[i]);
        }
        n = superpowerTag.Length;
        for (int i = 0; i < n; i++)
        {
            tagList.Add(superpowerTag[i]);
        }
    }
}

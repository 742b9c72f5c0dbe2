/*
 * Asset holding a list of NPC GameObjects, created from the DEL menu entry.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "DEL/new Archive", fileName = "sim Archive")]
public class Archive : ScriptableObject
{
    public List<GameObject> npcList;
}

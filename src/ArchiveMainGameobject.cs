/*
 * Keeps a team list set in the inspector, next to a private Archive reference.
 */
using System.Collections.Generic;
using UnityEngine;

public class ArchiveMainGameobject : MonoBehaviour
{
    public List<TeamMain> teamList;
    Archive archive;
    public void GetNPC()
    {
        for(int i = 0; i < teamList.Count; i++)
        {
            
        }
    }
}

/*
 * Deletes an NPC object, saves, then closes this panel, one frame per step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DeleteNPCPanel : MonoBehaviour
{
    public GameObject deleteNPC;
    public void Delete()
    {
        StartCoroutine(MDelete());
    }
    IEnumerator MDelete()
    {
        // Unity destroys objects at frame end, so the wait lets the save run after the NPC is
        // gone. The panel goes last because destroying it ends this coroutine.
        Destroy(deleteNPC);
        yield return null;
        DataSqlite.Instance.CreatsqlSave();
        yield return null;
        Destroy(this.gameObject);
    }
}

/*
 * Gives the equipment held by the linked select point to the NPC in slot n, then deactivates the
 * exit panel and this object without destroying them.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquipmentGive : MonoBehaviour
{
    public NPCMain npc;
    [Tooltip("当前装备栏")]
    public int n;
    public EquipmentSelectPoint equipment;
    public GameObject exitPanela;
    public void Give()
    {
        npc.AddEquipment(equipment.equipment, n);
        exitPanela.SetActive(false);
        gameObject.SetActive(false);
    }
}

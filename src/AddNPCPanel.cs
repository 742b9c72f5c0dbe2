/*
 * Adds one NPC, built from the npc prefab, to the team picked in the dropdown, then destroys this
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;
public class AddNPCPanel : MonoBehaviour
{
    public GameObject npc;
    public Dropdown team;
    public NextButton gameManager;
    public void Enter()
    {
        gameManager = NextButton.Instance;
        // The cap reads the team's NPC list, not its counters. With 20 or more entries the call
        // does nothing and the panel stays open.
        if (gameManager.teams[team.value].NPC.Count < 20)
        {
            gameManager.teams[team.value].npcCount++;
            gameManager.teams[team.value].sumNPC++;
            NPCMain child = GameObject.Instantiate(npc, gameManager.teams[team.value].npcList.transform).GetComponent<NPCMain>();
            child.CreatButtonInitialize(false);
            child.myTeam = gameManager.teams[team.value];
            child.isDied = false;
            Destroy(gameObject);
        }
    }
}

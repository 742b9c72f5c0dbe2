using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Popup that writes typed text into an NPC's description, then closes itself.
/// </summary>
public class InputPanel : MonoBehaviour
{
    public Text input;
    public NPCMain npc;
    public NPCViewMain npcView;
    public void UpatePanel()
    {
        // Expects the Text to be the second child of the first child; a changed prefab layout
        // breaks this lookup.
        input = transform.GetChild(0).GetChild(1).GetComponent<Text>();
    }
    public void ChangeNpcIntroduce()
    {
        npc.NPCIntroduce = input.text;
        // Raises hideEXLievPoint to at least 0.15 after an edit; values above that are left
        // unchanged.
        if (npc.hideEXLievPoint <= 0.15f)
        {
            npc.hideEXLievPoint = 0.15f;
        }
        // The view refreshes in its own coroutine, since this panel is destroyed at once.
        npcView.StartCoroutine(npcView.getNPC(npc));
        npc.UpdateMyPanel();
        // The panel is single-use and is removed once the text is applied.
        Destroy(gameObject);
    }
}

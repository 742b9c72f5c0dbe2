/*
 * A button that cycles its team through six difficulty presets, writing playerEvaluation and
 * EvaluationGNLpoint on the TeamMain two levels up and relabelling and recoloring itself.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

public class TeamDifficultChange : MonoBehaviour, IPointerClickHandler
{

    /// <summary>
    /// Starts at 2, the preset with playerEvaluation 1 and no GNL change, so the first click moves
    /// to 3.
    /// </summary>
    private int difficult = 2;

    public void OnPointerClick(PointerEventData eventData)
    {
        // Wraps after 5, e.g. a click while at 5 goes to 0.
        difficult ++;
        if(difficult > 5)
        {
            difficult = 0;
        }
        // playerEvaluation multiplies the scene difficulty in TeamMain.UpdateNextFilm and
        // TeamMain.NextRound, and EvaluationGNLpoint is added to teamGNLPoint on each NextRound;
        // across the presets playerEvaluation runs from 0.4 to 8.
        switch(difficult)
        {
            case 0:
                transform.parent.parent.GetComponent<TeamMain>().playerEvaluation = 0.4f;
                transform.parent.parent.GetComponent<TeamMain>().EvaluationGNLpoint = -0.2f;
                transform.GetComponent<Image>().color = new Color(0.5f,1,0.5f);
                transform.GetChild(0).GetComponent<Text>().text = "难度:天堂";
                break;
            case 1:
                transform.parent.parent.GetComponent<TeamMain>().playerEvaluation = 0.75f;
                transform.parent.parent.GetComponent<TeamMain>().EvaluationGNLpoint = -0.1f;
                transform.GetComponent<Image>().color = new Color(1,1,0.5f);
                transform.GetChild(0).GetComponent<Text>().text = "难度:简单";
                break;
            case 2:
                transform.parent.parent.GetComponent<TeamMain>().playerEvaluation = 1f;
                transform.parent.parent.GetComponent<TeamMain>().EvaluationGNLpoint = 0f;
                transform.GetComponent<Image>().color = new Color(1,1,1);
                transform.GetChild(0).GetComponent<Text>().text = "难度:正常";
                break;
            case 3:
                transform.parent.parent.GetComponent<TeamMain>().playerEvaluation = 1.8f;
                transform.parent.parent.GetComponent<TeamMain>().EvaluationGNLpoint = -0.2f;
                transform.GetComponent<Image>().color = new Color(1,0.5f,0.5f);
                transform.GetChild(0).GetComponent<Text>().text = "难度:困难";
                break;
            case 4:
                transform.parent.parent.GetComponent<TeamMain>().playerEvaluation = 3f;
                transform.parent.parent.GetComponent<TeamMain>().EvaluationGNLpoint = -0.2f;
                transform.GetComponent<Image>().color = new Color(0.3f,0.2f,0.5f);
                transform.GetChild(0).GetComponent<Text>().text = "难度:TMD";
                break;
            case 5:
                transform.parent.parent.GetComponent<TeamMain>().playerEvaluation = 8f;
                transform.parent.parent.GetComponent<TeamMain>().EvaluationGNLpoint = 0.2f;
                transform.GetComponent<Image>().color = new Color(0f,0f,0f);
                transform.GetChild(0).GetComponent<Text>().text = "我*你主神";
                break;
        }
    }
}

/*
 * On click, marks a fixed set of resolutions as available and then loads the scene at build index
 * 1.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuStart : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        // Needs an object tagged ResolutionMessagerList with a ResolutionMessageList component,
        // and allResolutions must hold at least 72 entries because the highest index used is 71.
        ResolutionMessageList m_RML = GameObject.FindGameObjectWithTag("ResolutionMessagerList").GetComponent<ResolutionMessageList>();
        m_RML.allResolutions[0].isAble = true;
        m_RML.allResolutions[18].isAble = true;
        m_RML.allResolutions[24].isAble = true;
        m_RML.allResolutions[25].isAble = true;
        m_RML.allResolutions[43].isAble = true;
        m_RML.allResolutions[50].isAble = true;
        m_RML.allResolutions[55].isAble = true;
        m_RML.allResolutions[56].isAble = true;
        m_RML.allResolutions[71].isAble = true;


        SceneManager.LoadScene(1);
    }

}

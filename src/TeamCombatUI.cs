/*
 * A per-team button that cycles the team's combat mode through three states, keeping the button
 * text, its color and the team's isCanCombat flag in step.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

public class TeamCombatUI : MonoBehaviour, IPointerClickHandler
{
    [Tooltip("当前团战状态，0表示禁止团战，1表示本次团战，2表示持续团战")] public int isCombat;
    [Tooltip("队伍组件")] public TeamMain myTeam;
    [Tooltip("文字组件")] public Text myText;
    [Tooltip("图片组件")] public Image myImage;

    /// <summary>
    /// Clicks cycle 0 to 1 to 2 and back to 0. States 1 and 2 both allow combat, but
    /// TeamMain.UpdateNextFilm drops state 1 back to 0 after each round, so only state 2 persists.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if(isCombat == 0)
        {
            isCombat = 1;
            myText.text = "本次团战";
            myTeam.isCanCombat = true;
            myImage.color = new Color(0.5f,0.5f,1);
        }else if(isCombat == 1)
        {
            isCombat = 2;
            myText.text = "持续团战";
            myTeam.isCanCombat = true;
            myImage.color = new Color(0.5f,1,0.5f);
        }else if(isCombat == 2)
        {
            isCombat = 0;
            myText.text = "禁止团战";
            myTeam.isCanCombat = false;
            myImage.color = new Color(1,0.5f,0.5f);
        }
    }

    //外部设置
    public void SetIsCombat(int n)
    {
        // Sets the same text, color and flag as a click would; values other than 0, 1 or 2 leave
        // everything unchanged.
        if(n == 1)
        {
            isCombat = 1;
            myText.text = "本次团战";
            myTeam.isCanCombat = true;
            myImage.color = new Color(0.5f,0.5f,1);
        }else if(n == 2)
        {
            isCombat = 2;
            myText.text = "持续团战";
            myTeam.isCanCombat = true;
            myImage.color = new Color(0.5f,1,0.5f);
        }else if(n == 0)
        {
            isCombat = 0;
            myText.text = "禁止团战";
            myTeam.isCanCombat = false;
            myImage.color = new Color(1,0.5f,0.5f);
        }
    }

    public void GetMyCom()
    {
        // Expects the button to sit two levels below its TeamMain, with its label as the first
        // child; only the color is set here, to the state 0 red.
        myTeam = transform.parent.parent.GetComponent<TeamMain>();
        myText = transform.GetChild(0).GetComponent<Text>();
        myImage = GetComponent<Image>();
        myImage.color = new Color(1,0.5f,0.5f);
    }

    // Start is called before the first frame update
    void Start()
    {
        GetMyCom();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

/*
 * Shows one NPC in a detail view and runs the view's actions: buying equipment, copying the NPC
 * and erasing it. getNPC writes the NPC into the texts, the stat graph and the equipment slots
 * over several frames, and stores it in npc, which every other action reads. Buying goes
 * OpenEquipmentSelectPanel, then GetAllEquipment fills the item lists, then OpenEquipmentGivePanel
 * keeps the chosen cell, then EquipmentGive pays with NextButton.Instance.allResolutionPoint and
 * runs getNPC again. Result and error messages are new MessageBox instances placed under this
 * view's parent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PointName = GoldType.POINT;

public class NPCViewMain : MonoBehaviour
{
    [Header("组件")]
    public Text nameAndSex;
    public Text introduce;
    public Text record;
    public Text story;
    public Image ima;
    public GameObject[] equipments;

    [Header("预设数据")]
    public String[] pointName = {"肌肉强度", "神经反应", "细胞活力", "免疫力", "能量强度","精神力"};
    
    [Header("物品介绍视图")]
    [Tooltip("物品介绍面板")]
    public GameObject equipmentPanel;
    
    [Tooltip("物品介绍图片")] 
    public Image equipmentImage;
    
    [Tooltip("物品介绍等级")] 
    public Text equipmentLevel;
    
    [Tooltip("物品介绍信息")] 
    public Text equipmentIntroduce;
    
    [Tooltip("物品介绍评价")] 
    public Text equipmentEvaluation;
    
    [Tooltip("物品介绍属性")] 
    public Text equipmentPoint;
    
    [Tooltip("自动化大小插件")] 
    public ContentSizeFitter reSize;
    
    [Header("装备给予")]
    [Tooltip("装备赋予格子")]
    public EquipmentSelectPoint equipmentSelectPoint;
    
    [Tooltip("装备赋予位置")] 
    public int equipmentPosition = 0;
    
    [Tooltip("装备赋予页面")] 
    public GameObject equipmentGive; //物品赋予外框
    
    [Tooltip("装备选择页面")] 
    public GameObject equipmentSelectPanel;

    [Tooltip("装备表")]
    public GameObject[] equipmentLevelPanel;

    [Tooltip("装备授予按钮")] 
    public Button[] quipmentGiveButton;

    [Tooltip("物品赋予图片")] 
    public Image equipmentGiveImage;
    
    [Tooltip("物品赋予等级")] 
    public Text equipmentGiveLevel;
    
    [Tooltip("物品赋予信息")] 
    public Text equipmentGiveIntroduce;
    
    [Tooltip("物品赋予评价")] 
    public Text equipmentGiveEvaluation;
    
    [Tooltip("物品赋予属性")] 
    public Text equipmentGivePoint;
    
    [Tooltip("自动化赋予大小插件")] 
    public ContentSizeFitter reSizeGive;
    
    
    
    
    [Header("通知组件")]
    public GameObject inputPanel; //介绍更改器
    public GameObject MessageBox; //警告窗口
    [Tooltip("抹杀界面")]
    public GameObject killPanel;

    public NPCMain npc; //读入npc的数据

    public TeamMain DemonTeam;

    /// <summary>
    /// Shown only while the NPC is alive; getNPC switches them.
    /// </summary>
    public GameObject[] DieHide;
    
    
    //一些线条图

    
    [Header("属性图")]
    [Tooltip("中心点")]
    public Transform midPoint;
    [Tooltip("当前值")] 
    
    public Transform[] pointsTransform;
    [Tooltip("极限值")] 
    public Transform[] maxPointTransform;
    [Tooltip("颜色组件")] 
    public NPCPointsGraph pointsGraph;
    
    public Text pointText;
    [Tooltip("当前图像最大值文本")] 
    public Text maxPointText;

    /// <summary>
    /// Needs OpenEquipmentSelectPanel and OpenEquipmentGivePanel to have set the slot and the item
    /// first. A price equal to the balance is accepted: price 30 with 50 points leaves 20, and
    /// price 50 leaves 0.
    /// </summary>
    public void EquipmentGive()
    {
        if (equipmentSelectPoint.price <= NextButton.Instance.allResolutionPoint)
        {
            NextButton.Instance.allResolutionPoint -= equipmentSelectPoint.price;
            npc.AddEquipment(equipmentSelectPoint.equipment, equipmentPosition);
            Instantiate(MessageBox, transform.parent).GetComponent<MessageBox>().SetText("赋予成功，扣除" + equipmentSelectPoint.price + "决议点");
            // After the item is added, the NPC's own panel and this view are refreshed, and then
            // both pickers close.
            npc.UpdateMyPanel();
            StartCoroutine(getNPC(npc));
            equipmentGive.SetActive(false);
            equipmentSelectPanel.SetActive(false);
        }
        else
        {
            // On failure nothing is deducted and both panels stay open.
            Instantiate(MessageBox, transform.parent).GetComponent<MessageBox>().SetText("赋予失败,决议点不足",1);
            
        }
    }

    /// <summary>
    /// Keeps the clicked cell for EquipmentGive, then fills the confirm panel from its equipment.
    /// </summary>
    public void OpenEquipmentGivePanel(EquipmentSelectPoint _equipment)
    {
        equipmentSelectPoint = _equipment;
        equipmentGiveImage.sprite = equipmentSelectPoint.equipment.sprite;
        Text text = equipmentGiveLevel;
        // Level -9 gives E at size 80 and levels 0 to 4 give D to S at sizes 100 to 200; any other
        // level leaves the previous letter, size and colours.
        switch (equipmentSelectPoint.equipment.level)
        {
            case -9://随机等级
                text.text = "E";
                text.fontSize = 80;
                text.color = Color.gray;
                equipmentGivePoint.color = Color.gray;
                break;
            case 0:
                text.text = "D";
                text.fontSize = 100;
                text.color = Color.white;
                equipmentGivePoint.color = Color.white;
                break;
            case 1:
                text.text = "C";
                text.fontSize = 130;
                text.color = Color.green;
                equipmentGivePoint.color = Color.green;
                break;
            case 2:
                text.text = "B";
                text.fontSize = 150;
                text.color = new Color(0.5f, 1, 1);
                equipmentGivePoint.color = new Color(0.5f, 1, 1);
                break;
            case 3:
                text.text = "A";
                text.fontSize = 180;
                text.color = new Color(1, 0.5f, 0.5f);
                equipmentGivePoint.color = new Color(1, 0.5f, 0.5f);
                break;
            case 4:
                text.text = "S";
                text.fontSize = 200;
                text.color = Color.yellow;
                equipmentGivePoint.color = Color.yellow;
                break;
        }

        equipmentGiveIntroduce.text = equipmentSelectPoint.equipment.m_name + "\n" + equipmentSelectPoint.equipment.introduce;
        equipmentGivePoint.text = "";
        // Each of the six stats adds up to three lines, one for each nonzero value; influence and
        // growth are printed as percentages, so 0.5 shows as 50%.
        for (int i = 0; i < 6; i++)
        {
            if (equipmentSelectPoint.equipment.points[i] != 0)
            {
                equipmentGivePoint.text = equipmentGivePoint.text + pointName[i] + "加成：" + equipmentSelectPoint.equipment.points[i] + "\n";
            }

            if (equipmentSelectPoint.equipment.pointsInfluence[i] != 0)
            {
                equipmentGivePoint.text = equipmentGivePoint.text + pointName[i] + "影响加成：" + equipmentSelectPoint.equipment.pointsInfluence[i] * 100 +
                                     "%\n";
            }
            if (equipmentSelectPoint.equipment.pointsGrowing[i] != 0)
            {
                equipmentGivePoint.text = equipmentGivePoint.text + pointName[i] + "成长加成：" + equipmentSelectPoint.equipment.pointsGrowing[i] * 100 +
                                     "%\n";
            }
        }
        // Each effect id is looked up in GoldTypeList.Instance.EffectIntroduce and listed on its
        // own line.
        for (int i = 0; i < equipmentSelectPoint.equipment.Effect.Length; i++)
        {
            equipmentGivePoint.text = equipmentGivePoint.text + GoldTypeList.Instance.EffectIntroduce[equipmentSelectPoint.equipment.Effect[i]] + "\n";
        }

        equipmentGiveEvaluation.text = equipmentSelectPoint.equipment.evaluation;

        equipmentGive.SetActive(true);
        // The rebuild runs after activation, so the content size fitter fits the new text in this
        // frame.
        LayoutRebuilder.ForceRebuildLayoutImmediate(reSizeGive.GetComponent<RectTransform>());
    }
    /// <summary>
    /// 装备选择
    /// </summary>
    /// <param name="n">传入要佩戴的装备位置</param>
    public void OpenEquipmentSelectPanel(int n)
    {
        equipmentSelectPanel.SetActive(true);
        equipmentPosition = n;
        // Index 5 is not a level list; its first child shows the current balance.
        equipmentLevelPanel[5].transform.GetChild(0).GetComponent<Text>().text =
            "决议点：" + NextButton.Instance.allResolutionPoint;
        // Slots 0 and 1 ask for equipment type 0 and 1; any other slot number, negatives included,
        // asks for type 2, so slot 4 lists type 2.
        switch (n)
        {
            case 0:
                StartCoroutine(GetAllEquipment(0));
                break;
            case 1:
                StartCoroutine(GetAllEquipment(1));
                break;
            default:
                StartCoroutine(GetAllEquipment(2));
                break;
        }
    }

    /// <summary>
    /// Fills the level lists with every item in GoldTypeList.Instance.allEquipments whose
    /// equipmentType equals n, reusing the lists' existing cells.
    /// </summary>
    public IEnumerator GetAllEquipment(int n)//传入想拿的类型
    {
        for (int i = 0; i < 5; i++)
        {
            // Child 0 of each list is left as it is; only the item cells are hidden.
            for (int j = 1; j < equipmentLevelPanel[i].transform.childCount; j++)
            {
                equipmentLevelPanel[i].transform.GetChild(j).gameObject.SetActive(false);
            }
        }

        GoldTypeList goldTypeList = GoldTypeList.Instance;
        // Holds the next free cell for each level and starts at 1 to skip child 0, so the third
        // level-2 item of this type goes into child 3 of list 2. Each list needs one cell per
        // matching item.
        int[] _num={1, 1, 1, 1, 1};//临时计数器
        int max=goldTypeList.allEquipments.Length;
        LayoutRebuilder.ForceRebuildLayoutImmediate(equipmentLevelPanel[0].transform.parent.GetComponent<RectTransform>());
        for (int i = 0; i < max; i++)
        {
            int level=goldTypeList.allEquipments[i].level;
            if (goldTypeList.allEquipments[i].equipmentType == n)
            {
                equipmentLevelPanel[level].transform.GetChild(_num[level]).GetComponent<EquipmentSelectPoint>().Initialize(goldTypeList.allEquipments[i]);
                equipmentLevelPanel[level].transform.GetChild(_num[level]).gameObject.SetActive(true);
                _num[level]++;
            }
        }
        // The list fills at once, so a reopened panel is never filled by two calls at a time.
        yield return null;
        // After a frame, the shared parent of the lists is rebuilt again so it fits the cells
        // turned on above.
        LayoutRebuilder.ForceRebuildLayoutImmediate(equipmentLevelPanel[0].transform.parent.GetComponent<RectTransform>());



    }

    /// <summary>
    /// Stores sNPC as npc for the other actions, then fills the view in stages with a frame between
    /// them: text, tags, the stat graph, the equipment slots and the alive-only parts.
    /// </summary>
    public IEnumerator getNPC(NPCMain sNPC)//传入NPC，将它的各种数据写入组件中
    {
        npc = sNPC;
        nameAndSex.text = npc.NPCName + "   ";
        // Genders 0 to 2 add a label; any other value leaves only the name and the spaces.
        switch (npc.Gender)
        {
            case 0:
                nameAndSex.text += "女";
                break;
            case 1:
                nameAndSex.text += "男";
                break;
            case 2:
                nameAndSex.text += "伪娘";
                break;
        }

        nameAndSex.text = nameAndSex.text + "\n" + npc.NPCIntroduce;
        introduce.text = "";
        // Each index line has its own switch: 21 power, 23 reward, 22 unlock, 24 potential; when
        // they are off the introduce text starts with the blank lines below.
        if (npc.myTeam.teamLadderAdd.LPswitch[21])
        {
            // The index is 1 plus the team, NPC and profession parts, shown with two decimals. The
            // team part counts as 0 when the NPC's job is allsp_GoldType[1]: team 0.5, NPC 0.3 and
            // profession 0.2 give 2.00, or 1.50 with that job. The reward and unlock lines below
            // follow the same rule.
            introduce.text = introduce.text + "综合战斗力指数：" +
                             (1+(npc.npcGoldType==NextButton.Instance.npcGoldTypeList.allsp_GoldType[1] ? 0 : npc.myTeam.teamPowerPoint)
                                 + npc.npcPowerPoint + npc.professionPowerPoint).ToString("f2");
        }
        if (npc.myTeam.teamLadderAdd.LPswitch[23])
        {
            introduce.text = introduce.text + "\n" + "综合奖励指数：" +
                             (1+npc.npcGoldPoint+
                              (npc.npcGoldType==NextButton.Instance.npcGoldTypeList.allsp_GoldType[1] ? 0 : npc.myTeam.teamGoldPoint)
                              + npc.professionGoldPoint).ToString("f2");
        }
        if (npc.myTeam.teamLadderAdd.LPswitch[22])
        {
            introduce.text = introduce.text + "\n" + "开锁力指数：" + 
                              (1+npc.npcGNLPoint+(npc.npcGoldType==NextButton.Instance.npcGoldTypeList.allsp_GoldType[1] ? 0 : npc.myTeam.teamGNLPoint)
                              + npc.professionGNLPoint).ToString("f2");
        }

        if (npc.myTeam.teamLadderAdd.LPswitch[24])
        {
            introduce.text = introduce.text+"\n潜力：" + npc.npcPotential.ToString("f2");
        }
        

        // npcGNL is cast to int to index NPCGNLIntroduce and to pick the job name. A goodness of 0
        // counts as good, and the mindLight block is added only when mindLight is not null.
        introduce.text = introduce.text + "\n" + "\n" + "现实经历：" + npc.birth + "\n" + "基因锁等级：" + npc.npcGNL + "\n" +
                         "基因锁介绍：" + npc.NPCGNLIntroduce[(int)npc.npcGNL] + "\n" + 
                         "\n" + "相对善恶：" + (npc.goodness >= 0 ? "善" : "恶") + " " +
                         (npc.goodness >= 0 ? "相对善恶表示的只是最低程度的善，也就是不会主动攻击他人，主动伤害非恶意npc" :
                             "相对恶表示的是最低程度的恶，也就是会为了利益主动攻击他人和npc") + "\n" + "\n" +
                         "职业：" + npc.npcGoldType.GetName((int)npc.npcGNL) + "\n" + "职业介绍：" + npc.npcGoldType.typeIntroduce + (npc.mindLight!=null ? "\n"+"\n"+"心灵之光"+"\n"+"【"+npc.mindLight.ML_name+"】"+npc.mindLight.ML_introdece : "")+ "\n" + "\n" +
                         "标签：";

        yield return null;

        // Each tag adds a blank line, its bracketed name, and then its introduction.
        for (int i = 0; i < sNPC.npcTag.Count; i++)
        {
            introduce.text = introduce.text + "\n" + "\n" + "【" + sNPC.npcTag[i].tagName + "】" +
                             "\n" + sNPC.npcTag[i].tagIntroduce;
        }

        record.text = npc.NPCRecord;
        story.text = npc.NPCStory;
        ima.sprite = npc.NPC_image.sprite;

        pointText.text = "";

        int max = 0;
        yield return null;

        // Sets the vertex colour that NPCPointsGraph reads on its next rebuild.
        pointsGraph.mColor = new Color(1, 0.5f, 0.5f);
        
        for (int i = 0; i < 6; i++)
        {
            // max is the largest stat with equipment added, cut to an int.
            max = Mathf.Max(max, (int) (npc.points[i] + npc.equipmentPoints[i]));
        }

        // The stat total sets the scale. Under 200, max becomes four times the largest stat, under
        // 1000 three times, under 4000 twice, and from 4000 up it stays as it is. So a weaker
        // NPC's largest stat sits nearer the centre: a largest stat of 40 with total 150 gives max
        // 160.
        if (npc.GetNPCSumPoint() < 200)
        {
            max *= 4;
            maxPointText.text = "脆弱不堪";
        }else if (npc.GetNPCSumPoint() < 1000)
        {
            max *= 3;
            maxPointText.text = "可堪一战";
        }else if (npc.GetNPCSumPoint() < 4000)
        {
            max *= 2;
            maxPointText.text = "能力成熟";
        }
        else
        {
            maxPointText.text = "准强者";
        }
        yield return null;
        for (int i = 0; i < 6; i++)
        {
            // w is the stat's share of max, so 40 of 160 puts the corner a quarter of the way from
            // midPoint to its limit marker.
            float w=(npc.points[i] + npc.equipmentPoints[i]) / max;
            pointsTransform[i].position = w*(maxPointTransform[i].position-midPoint.position)+midPoint.position;
            // Each line gives the PointName of i, the base and equipment stats as integers, and
            // the summed growth with two decimals, for example (12+3) *1.50.
            pointText.text = pointText.text+ (PointName) i + "：("+(int)npc.points[i]+"+"+(int)npc.equipmentPoints[i]+") *"+(npc.pointsGrowing[i]+npc.equipmentPointsGrowing[i]).ToString("f2")+"\n";
        }
        yield return null;

        // Five slots: in each, child 1 is the icon, child 2 the name text and child 3 the grade.
        // An empty slot keeps what it showed before.
        for (int i = 0; i < 5; i++)
        {
            if (npc.equipment[i])
            {
                equipments[i].transform.GetChild(1).GetComponent<Image>().sprite = sNPC.equipment[i].sprite;
                // mainPoint values -1 to 2 each get a label; any other value leaves the name text
                // unchanged.
                switch (sNPC.equipment[i].mainPoint)
                {
                    case -1:
                        equipments[i].transform.GetChild(2).GetComponent<Text>().text=
                            sNPC.equipment[i].m_name + "\n" + "主属性：" + "无属性";
                        break;
                    case 0:
                        equipments[i].transform.GetChild(2).GetComponent<Text>().text=
                            sNPC.equipment[i].m_name + "\n" + "主属性：" + "肌肉/反射";
                        break;
                    case 1:
                        equipments[i].transform.GetChild(2).GetComponent<Text>().text=
                            sNPC.equipment[i].m_name + "\n" + "主属性：" + "活力/免疫";
                        break;
                    case 2:
                        equipments[i].transform.GetChild(2).GetComponent<Text>().text=
                            sNPC.equipment[i].m_name + "\n" + "主属性：" + "能量/精神 ";
                        break;
                }

                Text text = equipments[i].transform.GetChild(3).GetComponent<Text>();
                switch (sNPC.equipment[i].level)
                {
                    case -9:
                        text.text = "E";
                        text.fontSize = 80;
                        text.color = Color.gray;
                        break;
                    case 0:
                        text.text = "D";
                        text.fontSize = 100;
                        text.color = Color.white;
                        break;
                    case 1:
                        text.text = "C";
                        text.fontSize = 130;
                        text.color = Color.green;
                        break;
                    case 2:
                        text.text = "B";
                        text.fontSize = 150;
                        text.color = new Color(0.5f, 1, 1);
                        break;
                    case 3:
                        text.text = "A";
                        text.fontSize = 180;
                        text.color = new Color(1, 0.5f, 0.5f);
                        break;
                    case 4:
                        text.text = "S";
                        text.fontSize = 200;
                        text.color = Color.yellow;
                        break;
                }
            }
        }

        // A dead NPC hides these objects and disables the give buttons, which turn back on when a
        // live NPC is shown.
        for (int i = 0; i < DieHide.Length; i++)
        {
            DieHide[i].SetActive(npc.isDied==false);
        }

        for (int i = 0; i < quipmentGiveButton.Length; i++)
        {
            quipmentGiveButton[i].enabled = npc.isDied==false;
        }
    }

    public void ChangeIntroduce()
    {
        // The input panel is created under the object tagged MainCanvas and given this NPC and
        // view.
        InputPanel inputName = Instantiate(inputPanel,GameObject.FindGameObjectWithTag("MainCanvas").transform).GetComponent<InputPanel>();
        inputName.UpatePanel();
        inputName.npc = npc;
        inputName.npcView = this;
    }
    
    /// <summary>
    /// Clones the NPC into the demon team when that team has fewer than 15 NPCs and npcGNL is at
    /// most g plus fz_level. With emd_yousifenlie set, an earlier copy does not matter; without it,
    /// an NPC marked isCopy is refused before the limits are checked.
    /// </summary>
    public void Copy()//复制npc
    {
        // The limit is 4 with fz_level 0, and with fz_level 2 it is 5 + 2 = 7.
        int g = 4;
        if (npc.myTeam.teamLadderAdd.fz_level > 0)
        {
            g = 5;
        }

        if (DemonTeam == null)
        {
            // Looked up by tag only on first use, then kept.
            DemonTeam = GameObject.FindGameObjectWithTag("DemonTeam").GetComponent<TeamMain>();
        }



        if (DemonTeam.npcCount < 15 && (int) npc.npcGNL <= g + npc.myTeam.teamLadderAdd.fz_level && npc.myTeam.myTeamResolution.emd_yousifenlie)
        {
            Instantiate(MessageBox, transform.parent).GetComponent<MessageBox>().SetText("复制成功");
            // The clone is moved to DemonTeam and counted in npcCount, sumNPC and the NPC list;
            // the source NPC, not the clone, is marked isCopy.
            NPCMain t=Instantiate(npc.gameObject, DemonTeam.npcList.transform).GetComponent<NPCMain>();
            t.myTeam = DemonTeam;
            t.myTeam.npcCount++;
            t.myTeam.sumNPC++;
            npc.isCopy = true;
            t.myTeam.NPC.Add(t);
            DemonTeam.UpdateNextFilm();
        }
        else if (npc.isCopy&!npc.myTeam.myTeamResolution.emd_yousifenlie)
        {
            Instantiate(MessageBox, transform.parent).GetComponent<MessageBox>().SetText("已经被复制过了",1);
        }
        else if (DemonTeam.npcCount < 15 && (int) npc.npcGNL <= g + npc.myTeam.teamLadderAdd.fz_level)
        {
            Instantiate(MessageBox, transform.parent).GetComponent<MessageBox>().SetText("复制成功");
            NPCMain t = Instantiate(npc.gameObject, DemonTeam.npcList.transform).GetComponent<NPCMain>();
            t.myTeam = DemonTeam;
            t.myTeam.npcCount++;
            t.myTeam.sumNPC++;
            npc.isCopy = true;
            t.myTeam.NPC.Add(t);
            DemonTeam.UpdateNextFilm();
        }
        else if (DemonTeam.npcCount >= 15)
        {
            Instantiate(MessageBox, transform.parent).GetComponent<MessageBox>().SetText("恶魔队爆满",1);
        }
        else
        {
            Instantiate(MessageBox, transform.parent).GetComponent<MessageBox>().SetText("不可复制",1);
        }
    }
    ///<summary>
    ///显示装备，外部控件接口
    ///传入装备编号并在显示面板上显示装备
    ///</summary>
    public void ShowEquipment(int n)
    {
        // An empty slot returns without opening the panel.
        if (!npc.equipment[n])
        {
            return;
        }

        equipmentImage.sprite = npc.equipment[n].sprite;
        Text text = equipmentLevel;
        // Uses the same level-to-grade mapping as OpenEquipmentGivePanel, applied to the slot's
        // item.
        switch (npc.equipment[n].level)
        {
            case -9://随机等级
                text.text = "E";
                text.fontSize = 80;
                text.color = Color.gray;
                equipmentPoint.color = Color.gray;
                break;
            case 0:
                text.text = "D";
                text.fontSize = 100;
                text.color = Color.white;
                equipmentPoint.color = Color.white;
                break;
            case 1:
                text.text = "C";
                text.fontSize = 130;
                text.color = Color.green;
                equipmentPoint.color = Color.green;
                break;
            case 2:
                text.text = "B";
                text.fontSize = 150;
                text.color = new Color(0.5f, 1, 1);
                equipmentPoint.color = new Color(0.5f, 1, 1);
                break;
            case 3:
                text.text = "A";
                text.fontSize = 180;
                text.color = new Color(1, 0.5f, 0.5f);
                equipmentPoint.color = new Color(1, 0.5f, 0.5f);
                break;
            case 4:
                text.text = "S";
                text.fontSize = 200;
                text.color = Color.yellow;
                equipmentPoint.color = Color.yellow;
                break;
        }

        equipmentIntroduce.text = npc.equipment[n].m_name + "\n" + npc.equipment[n].introduce;
        equipmentPoint.text = "";
        for (int i = 0; i < 6; i++)
        {
            if (npc.equipment[n].points[i] != 0)
            {
                equipmentPoint.text = equipmentPoint.text + pointName[i] + "加成：" + npc.equipment[n].points[i] + "\n";
            }

            if (npc.equipment[n].pointsInfluence[i] != 0)
            {
                equipmentPoint.text = equipmentPoint.text + pointName[i] + "影响加成：" + npc.equipment[n].pointsInfluence[i] * 100 +
                                     "%\n";
            }
            if (npc.equipment[n].pointsGrowing[i] != 0)
            {
                equipmentPoint.text = equipmentPoint.text + pointName[i] + "成长加成：" + npc.equipment[n].pointsGrowing[i] * 100 +
                                     "%\n";
            }
        }
        for (int i = 0; i < npc.equipment[n].Effect.Length; i++)
        {
            equipmentPoint.text = equipmentPoint.text + GoldTypeList.Instance.EffectIntroduce[npc.equipment[n].Effect[i]] + "\n";
        }

        equipmentEvaluation.text = npc.equipment[n].evaluation;
        equipmentPanel.SetActive(true);
        LayoutRebuilder.ForceRebuildLayoutImmediate(reSize.GetComponent<RectTransform>());
    }

    public void Kill()//npc抹杀
    {
        // Opens the confirm panel only when ms_level + 4 is at least npcGNL; ms_level 1 allows up
        // to 5.
        if (npc.myTeam.teamLadderAdd.ms_level + 4 >= (int) npc.npcGNL)
        {
            killPanel.SetActive(true);
        }
        else
        {
            Instantiate(MessageBox, transform.parent).GetComponent<MessageBox>().SetText("抹杀权限不足",1);
        }
    }

    /// <summary>
    /// Run from the confirm panel: the NPC dies first, the team then refreshes with UpdateNextFilm,
    /// and last this view is destroyed.
    /// </summary>
    public void KillEnter()//完成抹杀
    {
        npc.NPCDie();
        npc.myTeam.UpdateNextFilm();
        Destroy(gameObject);
    }
}

/*
 * Builds the class picker. On first Awake it gathers every GoldType from the GoldTypeList
 * singleton's eight arrays into one list, then creates one select entry per type, one per frame,
 * behind the loading screen. The first gathered type is the default. Picking an entry stores it in
 * nowGoldType, shows its name and hides the panel, and the create form reads nowGoldType when it
 * builds an NPC.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class GoldTypeSelectPanel : MonoBehaviour
{
    [Tooltip("用来存放面板上的text")]
    public Text GoldTypeText;
    [Tooltip("用来存放目前选择的")]
    public GoldType nowGoldType;
    [Tooltip("用来存放list")]
    public GoldTypeList goldTypeList;
    [Tooltip("用来存放所有的职业")]
    public List<GoldType> goldTypes;
    [Tooltip("存放组件")]
    public GameObject selectObj;
    [Tooltip("实例化位置")]
    public Transform ObjList;
    public bool isInited = false;
    public void Awake()
    {
        if (!isInited)
        {
            Init();
            isInited = true;
        }
    }
    public void Init()
    {
        goldTypeList = GoldTypeList.Instance;
        // Types are appended in this fixed array order to whatever the serialized list already
        // holds.
        int _n = goldTypeList.allsp_GoldType.Length;
        for (int i = 0; i < _n; i++)
        {
            goldTypes.Add(goldTypeList.allsp_GoldType[i]);
        }
        _n = goldTypeList.allGoldType.Length;
        for (int i = 0; i < _n; i++)
        {
            goldTypes.Add(goldTypeList.allGoldType[i]);
        }
        _n = goldTypeList.zhongzhou_GoldType.Length;
        for (int i = 0; i < _n; i++)
        {
            goldTypes.Add(goldTypeList.zhongzhou_GoldType[i]);
        }
        _n = goldTypeList.yinzhou_GoldType.Length;
        for (int i = 0; i < _n; i++)
        {
            goldTypes.Add(goldTypeList.yinzhou_GoldType[i]);
        }
        _n = goldTypeList.nanyan_GoldType.Length;
        for (int i = 0; i < _n; i++)
        {
            goldTypes.Add(goldTypeList.nanyan_GoldType[i]);
        }
        _n = goldTypeList.beibing_GoldType.Length;
        for (int i = 0; i < _n; i++)
        {
            goldTypes.Add(goldTypeList.beibing_GoldType[i]);
        }
        _n = goldTypeList.senzhou_GoldType.Length;
        for (int i = 0; i < _n; i++)
        {
            goldTypes.Add(goldTypeList.senzhou_GoldType[i]);
        }
        _n = goldTypeList.donghai_GoldType.Length;
        for (int i = 0; i < _n; i++)
        {
            goldTypes.Add(goldTypeList.donghai_GoldType[i]);
        }
        _n = goldTypes.Count;
        // The coroutine runs up to its first yield inside StartCoroutine, so the loading screen
        // and first entry exist before the default is set. With no types at all, goldTypes[0]
        // throws.
        StartCoroutine(CreatSelectObj(_n));
        nowGoldType = goldTypes[0];
    }
    public IEnumerator CreatSelectObj(int _all)
    {
        UIManager.Instance.ShowLoad();
        for(int i = 0; i < _all; i++)
        {
            GameObject _obj = Instantiate(selectObj, ObjList);            
            _obj.GetComponent<GoldTypeButtonSelect>().SetInfo(goldTypes[i]);
            // In Unity, hiding this panel stops its coroutines, so the loop must finish before
            // SetGoldType hides the panel for every entry to be built and HideLoad to run.
            yield return null;
        }
        UIManager.Instance.HideLoad();
    }
    public void SetGoldType(GoldType _goldType)
    {
        nowGoldType = _goldType;
        GoldTypeText.text = _goldType.GetName(0);
        this.gameObject.SetActive(false);
    }
}

/*
 * Tag picker for the create form. On Awake it takes the global tag list, drops one special tag,
 * and builds one button per remaining tag behind the loading screen. Tags holds the selection,
 * toggled by button clicks or by typing an index into Add, and TagText summarizes it. Button i,
 * images[i] and allTags[i] share one index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class TagSelectPanel : MonoBehaviour
{
    [Tooltip("用来存放面板上当前选中的标签Text")]
    public Text TagText;
    [Tooltip("用来存放选择的标签")]
    public List<NPCTag> Tags;
    [Tooltip("用来存放panel")]
    public Transform panel;
    [Tooltip("用来存放Obj")]
    public GameObject tagSelectObj;
    [Tooltip("用来存放所有的标签")]
    public List<NPCTag> allTags;
    [Tooltip("用来存放所有image")]
    public List<Image> images;
    public bool isInited = false;
    public void Awake()
    {
        if (!isInited)
        {
            allTags = NPCTagList.Instance.tagList;
            allTags.Remove(NPCTagList.Instance.specialTag[24]);
            StartCoroutine(CreatTagSelectButton());
        }
    }
    public IEnumerator CreatTagSelectButton()
    {
        int num = allTags.Count;
        UIManager.Instance.ShowLoad();
        for (int i = 0; i < num; i++)
        {
            GameObject obj = Instantiate(tagSelectObj, panel);
            obj.GetComponent<TagSelectButton>().SetInfo(allTags[i], i);
            images.Add(obj.GetComponent<Image>());
            // obj is declared inside the loop, so each listener captures its own button and
            // reports that button's id.
            obj.GetComponent<Button>().onClick.AddListener(delegate { SwitchTag(obj.GetComponent<TagSelectButton>().id); });
            // With 100 tags the build takes about 5 seconds.
            yield return new WaitForSeconds(0.05f);
        }
        UIManager.Instance.HideLoad();
    }
    public void SwitchTag(int _id)
    {
        if (Tags.Contains(allTags[_id]))
        {
            Tags.Remove(allTags[_id]);
            // Selected buttons are tinted red, and deselecting restores white. This path does not
            // check the opposing tag.
            images[_id].color = new Color(1, 1, 1, 1);
        }
        else
        {
            Tags.Add(allTags[_id]);
            images[_id].color = new Color(1, 0.5f, 0.5f, 1);
        }
        int len = Tags.Count;
        string str = "";
        // Up to five tags are listed, each followed by a comma; six or more show a fixed message.
        if (len < 6)
        {
            for (int i = 0; i < len; i++)
            {
                str += Tags[i].tagName + ",";
            }
            TagText.text = str;
        }
        else
        {
            TagText.text = "总之就是很多标签啦...";
        }
    }
    public void Add(string _str)
    {
        if(_str == "")
        {
            return;
        }
        // int.Parse throws on non-numeric text, and an out-of-range index is ignored.
        int _n = int.Parse(_str);
        if (_n < 0 || _n >= allTags.Count) return;
        // A present tag is removed. Otherwise it is added only when its opposing tag is not
        // selected. Button tints are not touched here.
        if (Tags.Contains(allTags[_n]))
        {
            int _index = Tags.FindIndex(delegate (NPCTag npctag) { return npctag == allTags[_n]; });
            Tags.RemoveAt(_index);
            Debug.Log("删除成功");
        }
        else if (!Tags.Contains(allTags[_n].unNPCTag))
        {
            Tags.Add(allTags[_n]);
        }
        TagText.text = "";
        for (int i = 0; i < Tags.Count; i++)
        {
            TagText.text += Tags[i].tagName + " ";
        }
    }
}

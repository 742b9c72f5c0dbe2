/*
 * Purchase button inside a detail panel. When the resolution is unlocked and not owned, a click
 * spends points from NextButton's shared pool, marks it owned, refreshes the count, adds its
 * values to the team and unlocks follow-on buttons; otherwise it plays a refusal animation. Update
 * then fades, shrinks and spins the revealed image, and destroys it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class ResolutionEnter : MonoBehaviour, IPointerClickHandler
{

    private GameObject gameManager;
    private GameObject nowImage;
    public ResolutionButton resolutionImage;
    [Header("存档数据")]
    [Tooltip("数据")]
    public DataSave dateOption;
    [Tooltip("动画是否开启")]
    private bool aniOn;
    private float toumingdu;
    public void OnPointerClick(PointerEventData eventData)
    {

        gameManager = NextButton.Instance.gameObject;//父物体块
        Resolution resY = transform.parent.GetComponent<ResolutionPanel>().thisResolution;
        // A pool of 5 and a cost of 3 passes and leaves 2; a pool of 2 fails.
        if (gameManager.GetComponent<NextButton>().allResolutionPoint >= resY.needPoint && resY.isAble&& !resY.isOn)
        {

            transform.GetChild(1).gameObject.SetActive(true);//完成觉悟
            // Points are deducted before the main panel's UpdatePanel, so the count it shows is
            // already the new one.
            gameManager.GetComponent<NextButton>().allResolutionPoint -= resY.needPoint;
            // Set first so the button repaints white, and later clicks fail the isOn test, so
            // values are added only once.
            resY.isOn = true;
            nowImage = transform.GetChild(1).gameObject;            //解锁下位图片，数值更改
            aniOn = true;
            resolutionImage.UpdatePanel();//更改此位图片
            transform.parent.parent.GetComponent<ResolutionMainPanel>().UpdatePanel();//传值父类
            transform.parent.parent.GetComponent<ResolutionMainPanel>().LevelUpResolution(resolutionImage.thisResolution);//更改队伍新分配数值
            foreach(var nextResolutionButton in resolutionImage.GetComponent<ResolutionButton>().nextResolutionButtons)
            {
                nextResolutionButton.thisResolution.isAble = true;//直接解锁下位判断
                nextResolutionButton.UpdatePanel();
            }

        }
        else
        {
            // The main panel's fifth child holds both the point text and this refusal animator.
            transform.parent.parent.GetChild(4).GetComponent<Animator>().SetTrigger("isNot");
        }

    }
    private Vector3 xuanzhuan = new Vector3(0f, 0.05f, 0f);
    private float size = 50;
    public void Update()
    {
        // The fade starts once an upgrade is bought.
        if (aniOn)
        {

            
                // Each frame adds 0.02 alpha and takes 1 from the scale: starting at 0 and 50,
                // full alpha is passed after about 50 frames with the scale near zero. The timing
                // depends on frame rate.
                if (toumingdu <= 1)
                {
                    toumingdu += 0.02f;
                    nowImage.GetComponent<Image>().color = new Color(1, 1, 1, toumingdu);
                    size -= 1;
                    nowImage.transform.localScale = new Vector3(size, size, size);
                    nowImage.transform.Rotate(xuanzhuan);
                }
                else if (toumingdu > 1)
                {
                    Destroy(nowImage);
                }
            
        }
    }
}

using UnityEngine;

//随机姓名：按队伍取名，性别0为女，1为男，2为伪娘
public class RandomName
{
    private static readonly RandomName instance = new RandomName();
    private static string[] familyName = { "王", "李", "张", "刘", "陈", "杨", "赵", "黄", "周", "吴", "郑", "孙", "郭", "林", "萧" };
    private static string[] maleName = { "伟", "强", "磊", "军", "洋", "勇", "杰", "涛", "明", "超", "浩然", "子轩", "宇航", "志强" };
    private static string[] femaleName = { "芳", "娜", "敏", "静", "丽", "艳", "娟", "霞", "婷", "雪", "思琪", "雨涵", "欣怡", "梦瑶" };
    private static string[] indiaFamilyName = { "辛格", "库马尔", "夏尔马", "帕特尔", "古普塔", "拉奥" };
    private static string[] indiaGivenName = { "拉杰", "阿米特", "普丽娅", "维杰", "苏尼尔", "阿妮塔", "拉胡尔" };
    private static string[] jpFamilyName = { "佐藤", "铃木", "高桥", "田中", "渡边", "伊藤", "山本", "中村" };
    private static string[] jpMaleName = { "太郎", "健一", "翔太", "大辅", "直树", "拓海" };
    private static string[] jpFemaleName = { "樱", "美咲", "阳菜", "由美", "千夏", "结衣" };
    private static string[] englishGivenName = { "约翰", "迈克尔", "大卫", "詹姆斯", "玛丽", "艾玛", "莉莉", "汤姆", "杰克", "安娜" };
    private static string[] englishFamilyName = { "史密斯", "约翰逊", "布朗", "琼斯", "米勒", "戴维斯", "威尔逊", "泰勒" };

    private RandomName()
    {

    }
    public static RandomName Getinstance()
    {
        return instance;
    }
    private static string Pick(string[] list)
    {
        return list[Random.Range(0, list.Length)];
    }
    //中州队
    public string getname(int gender)
    {
        return Pick(familyName) + Pick(gender == 1 ? maleName : femaleName);
    }
    //印洲队
    public string GetIndiaName()
    {
        return Pick(indiaGivenName) + "·" + Pick(indiaFamilyName);
    }
    //东海队
    public string GetJpName(int gender)
    {
        return Pick(jpFamilyName) + Pick(gender == 1 ? jpMaleName : jpFemaleName);
    }
    //其它队伍
    public string GetEnglishName()
    {
        return Pick(englishGivenName) + "·" + Pick(englishFamilyName);
    }
}

/*
 * Hands out stored text one comma-separated piece at a time. The Poetry entry is chosen by ID,
 * which is saved in PlayerPrefs, and Line is a static cursor over that entry's pieces. As a
 * result, progress through the list carries over between runs, while the piece cursor starts again
 * at 0 on every run.
 */
using UnityEngine;

public class DataManager
{
    public static int ID
    {
        get
        {
            // Returns 0 when the key has never been saved.
            return PlayerPrefs.GetInt("PoetryID", 0);
        }
        set
        {
            PlayerPrefs.SetInt("PoetryID", value);
        }
    }
    public static int PoetryCount
    {
        get
        {
            return Poetry.Length;
        }
    }
    /// <summary>
    /// Position of the next piece within the current entry. It is not persisted.
    /// </summary>
    public static int Line = 0;    
    public static string GetPoetryContent()
    {
        // Only the ASCII comma splits pieces, so a full-width comma stays inside a piece.
        string[] _lines =Poetry[ID].Split(',');
        string str = _lines[Line];
        Line++;
        // After the last piece, the cursor wraps to 0 and ID advances and is saved. For example, a
        // three-piece entry returns pieces 0, 1 and 2, and then the next call starts the following
        // entry.
        if(Line>= _lines.Length)
        {
            GameCtrl.StepCount++;
            Line = 0;
            ID++;
        }
        return str;       
    }

    public static string[] Poetry = {"你知道吗,爱脸红的人容易被原谅",
        "每天提升正能量,心中充满小太阳", "抬起头，踮踮脚,离阳光又近了一步",
        "就应该这样,大把时间迷茫,几个瞬间成长", "不断失去,才会无所畏惧",
        "你知道吗,蜗牛一觉可以睡3年", "蓝精灵陪伴我们长大,就变成了阿凡达",
        "活着不是为了生气,而是为了快乐的度过", "要学习向日葵,哪里有阳光就朝向哪里",
        "你知道吗,打喷嚏时无法睁着眼睛", "请努力,让自己更出色",
        "每次遇到乞丐,都会向我抖一下碗里的钱,他这是在炫耀么", "你知道吗,手干净的人很宽容",
        "吃颗糖,又是甜甜的一天", "人生总会遇到两个人,一个惊艳了时光,另一个温柔了岁月",
        "你知道吗,蜂蜜不会变质", "所谓岁月静好,只因负重前行", "对于盲目的船来说,所有风向都是逆风",
        "突然想到一个问题,被门夹过的核桃补脑吗", "你知道吗,大拇指的指甲长得最慢", "我将往事煮成茶,从此清苦不为它",
        "总有重要的事物,赋予我们勇气", "你知道吗,大象跳不起来", "有时候要到达谷底,才会慢慢变好", "我全力以赴着,谁敢嘲笑",
        "你知道吗,聪明人的头发咸咸的", "live with love,love with life", "不仅太阳能发光,你也能",
        "你知道吗,猪无法看到天空", "阳光很好,应该笑一笑", "如果只是向往,远方依旧是远方",
        "你知道吗,鳄鱼无法伸出它的舌头", "把握每一个瞬间,珍惜眼前的风景,留下永远的纪念", "你善良,世界才宽阔,他人才宽容",
        "你知道吗,嚼口香糖切洋葱不会流泪", "你自信的时候美多了", "真诚、承诺、勤奋,成就一个人",
        "你知道吗,北极熊都是左撇子", "人生就像蒲公英,看似自由,却身不由己", "不必遗憾,若是美好，叫做精彩,若是糟糕，叫做经历",
        "你知道吗,易怒的人伤口好得慢", "心若向阳,无畏悲伤", "凡事看的开,生活才能嗨",
        "你知道吗,蝴蝶的味觉器官在脚上", "认真你就输了,一直认真你就赢了", "天空睡着了,梦依然亮着",
        "你知道吗,中指的指甲长得最快", "每一个不曾起舞的日子,都是对生命的辜负", "总该有个梦想,才有理由去坚强",
        "你知道吗,移动家具可以改善心情", "不畏将来,不念过往,如此安好", "你若盛开,清风自来",
        "你知道吗,喝咖啡让人容易妥协", "既然没有雨伞,那就努力学会奔跑", "寻找合适的季节,开最美的花,做最好的自己",
        "你知道吗,人饿的时候爱乱花钱", "十年蛰伏,一朝蝶变,一日看尽长安花", "懂得珍惜,并不是与生俱来的能力",
        "你知道吗,理发有助缓解不良情绪", "某些人,谢谢你", "当才华撑不起野心,决心拗不过现实时,先好好沉淀自己",
        "你知道吗,短期压力增强记忆", "心怀善意,必被世界温柔以待", "你可以善良,但必须自带些锋芒",
        "见过逆袭吗,2018，我表演给你看"
    };
}

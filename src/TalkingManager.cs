/*
 * Serves bull dialogue lines from two tables loaded by CTalkingData.LoadData. The self table is
 * read in rotation; the event table holds OUTER_PER_NUM variants per event id, and one is picked
 * at random. The constant ids 0 to 35 are event ids for the event table, and OUTER_NUM counts
 * them. Both text files are parsed through ParseData into CTalkingData records, with each '#' in a
 * line's text turned into a comma.
 */
using UnityEngine;

public class TalkingManager
{
    public const int SELF_NUM = 30;
    public const int BULL_NUM = 1;
    public const int OUTER_PER_NUM = 3; 
    public const int OUTER_NUM = 36; 


    public const int TREADMILL = 0;//踩跑步机，奶牛需要能用似乎疾跑的姿态踩跑步机 
    public const int MATTRESS = 1;//撞弹簧垫,完美时，奶牛获得跳跃后的悬空奔跑能力（约3秒） 
    public const int AIRCONDITION = 2;//撞空调烤风扇，妙妙狠吹一口气，将跑步机吹飞
    public const int PIPE = 3;//钻过水管，获得跳到高处的能力
    public const int SHOT_BASKETBALL_SUCCESS = 4;//篮球得分，奶牛像夸耀他的成绩一样，发出较响亮的哞哞声，然后自信离去
    public const int BOWLING_HOME = 5;//碰倒保龄球，妙妙喊“我的独家保龄球”，鲜活的样子
    public const int SHOTED_BY_CANNON = 6;//被大炮炸飞，嗯呜（心想这啥玩意真疼！）
    public const int ROCKET_SHOT = 7;//被火箭炮袭击，妙妙喊“谁敢炸我的家！”，鲜活的样子
    public const int GAS_EXPLOSION = 8;//被汽油罐爆炸波及，妙妙喊“我的独家汽油灌！”，鲜活的样子
    public const int BIG_BUCKET_EXPLOSION = 9;//被炸药桶失控爆炸波及，妙妙喊“我的独家炸药桶！”，鲜活的样子 
    public const int ATTACKED_BY_ENEMY = 10;//被敌人袭击，奶牛会焦虑的来回踱步啊啊啊 
    public const int SHOTED_BY_EJECTOR = 11;//被弹射中，滞空反应，然后奶牛会焦虑的来回踱步啊啊啊 
    public const int SUCCESS_ON_TURNJUMPER = 12;//乘坐陀螺弹簧跳成功跳到中心区域，获得荣耀勇士欢迎 
    public const int BEATED_BY_TURNJUMPER = 13;//陀螺弹簧将奶牛弹飞，意识到需要小心 
    public const int FIGHTBULL_SUCCESS = 14;//战胜群殴小斗牛中的一只笨蛋，奶牛会一脸鄙视的看着他，然后发出一声哞离去 
    public const int FIGHTBULL_ATTACKED = 15;//被群殴小斗牛包围，奶牛会学后腿和小斗牛对阵，分析小斗牛的战术来回摔头 
    public const int ATTACKED_BY_BOSS = 16;//小斗牛boss站在奶牛面前咆哮，奶牛会意识到这个冤家对头，凝视 
    public const int KILL_BOSS = 17;//战胜小斗牛boss，奶牛会踳踳跑到boss身边，然后很开心的啊啊 
    public const int FULL_BLOOD_TASK_FAILED = 18;//动物保护协会关爱小动物，奶牛看到后会建议妙妙：这年头动物死亡率那么低，你真有心。 
    public const int DIE = 19;//死亡了，显示死亡文本吧
    public const int VICTORY = 20;//完成任务，显示胜利文本
    public const int EAT_FOOD = 21;//吃东西发出的吸溜声
    public const int WEAPON_MKB = 22;
    public const int WEAPON_BEEREJECTOR = 23;
    public const int WEAPON_BIGCLAMP = 24;
    public const int WEAPON_CHARGE = 25;
    public const int WEAPON_CATAPULT = 26;
    public const int WEAPON_MISSILE = 27;
    public const int WEAPON_TANK = 28;
    public const int TASK_COMPELETED = 29;//给小斗牛喂了一根胡萝卜：喇叭に似的下
    public const int SHOTED_BY_MANGONEL = 30;
    public const int HITED_BY_CAR = 31;
    public const int DESTORY_CAR = 32;
    public const int HP_BELOW_20 = 33;//血量≤20%雄反刍
    public const int HUNGER_BELOW_50 = 34;//饥饿≤50%雄反刍
    public const int HUNGER_BELOW_20 = 35;//饥饿≤20%低声呻吟(吟）


    public static string GetSelfTalking(int bullId)
    {
        int _id;
        // The post-increment stores the next value in the settings data, so successive calls step
        // through 0, 1, 2 and wrap after SELF_NUM.
        int talkingId = GameData.Instance().settingData.talkingId++;
        _id = talkingId % SELF_NUM;
        return CTalkingData.GetCTalkingData_Self(_id, bullId).m_Dsp; 
    }

    public static string GetOuterTalking(int id)
    {
        // Random.Range with int bounds excludes the upper bound, giving 0, 1 or 2.
        int randomId = Random.Range(0, OUTER_PER_NUM);
        return CTalkingData.GetCTalkingData_Outer(id, randomId).m_Dsp; 
    }
}

/// <summary>
/// 对话管理
/// </summary>
public class CTalkingData
{
    private static CTalkingData[] datas_Self;
    private static CTalkingData[] datas_Outer;



    public int m_Id;
    public string m_Dsp;

    /// <summary>
    /// Must run before either getter, since both index the static arrays allocated here.
    /// </summary>
    public static void LoadData()
    { 
        LoadData_Self();
        LoadData_Outer();
    }

    ///根据特定的name 和 num 构造数据
    public static void LoadData_1(int num, string name , CTalkingData[] datas)
    {
        // Fills the caller's array in place, one entry per parsed object.
        string[] strs = TxtReadUtil.ReadFromFileInResources("Datas/" + name);

        CTalkingData data = new CTalkingData();
        object[] objs = ParseData.ParseObjects(data.GetType(), strs, 0, num);
        for (int i = 0; i < objs.Length; i++)
        {
            datas[i] = (CTalkingData)objs[i];
            datas[i].m_Dsp = datas[i].m_Dsp.Replace("#",",");
        }
    }

    public static void LoadData_Self()
    {
        int num = TalkingManager.SELF_NUM;
        datas_Self = new CTalkingData[num];
        LoadData_1(num, "BullMessage", datas_Self);
    }

    public static void LoadData_Outer()
    {
        // 36 events times 3 variants gives 108 entries.
        int num = TalkingManager.OUTER_NUM * TalkingManager.OUTER_PER_NUM;
        datas_Outer = new CTalkingData[num];
        LoadData_1(num, "EventMessage", datas_Outer);
    }

    public static CTalkingData GetCTalkingData_Self(int id, int bullId)
    {
        // Bull bullId's lines start at index bullId * SELF_NUM.
        return datas_Self[id + bullId * TalkingManager.SELF_NUM ];
    }

    public static CTalkingData GetCTalkingData_Outer(int id, int randomId)
    {
        // Event id 35 with variant 2 reads index 35 * 3 + 2 = 107, the last of the 108 entries.
        return datas_Outer[id * TalkingManager.OUTER_PER_NUM + randomId];
    }
}

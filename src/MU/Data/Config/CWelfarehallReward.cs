/*
 * Holds one row of the q_welfarehall_reward config table: six integer columns followed by five
 * text columns, consumed in that order by reading(). Integers are stored directly. Text columns
 * are stored as indexes and resolved with GetString when their property is read, unless a non-null
 * value was set first. The text columns describe item lists, but this class returns them as raw
 * strings and does not parse them.
 */
namespace MU.Data.Config {

public class CWelfarehallReward : CfgBean
{
    public static string TableName = "q_welfarehall_reward";

    ///<summary>活动编号ID</summary>
    private int _q_id;
    public int q_id {
        get { return _q_id; }
        set { _q_id = value; }
    }

    ///<summary>活动类型</summary>
    private int _q_fuctiontype;
    public int q_fuctiontype {
        get { return _q_fuctiontype; }
        set { _q_fuctiontype = value; }
    }

    ///<summary>玩家等级</summary>
    private int _q_name;
    public int q_name {
        get { return _q_name; }
        set { _q_name = value; }
    }

    ///<summary>等级下限</summary>
    private int _q_level_min;
    public int q_level_min {
        get { return _q_level_min; }
        set { _q_level_min = value; }
    }

    ///<summary>等级上线</summary>
    private int _q_level_max;
    public int q_level_max {
        get { return _q_level_max; }
        set { _q_level_max = value; }
    }

    ///<summary>vip免费扫荡的代购元宝数量</summary>
    private int _q_seniorsweep_costgold;
    public int q_seniorsweep_costgold {
        get { return _q_seniorsweep_costgold; }
        set { _q_seniorsweep_costgold = value; }
    }

    ///<summary>默认展示物品[道具id：数量|道具2id：数量]</summary>
    private int idx_q_normalshow;
    private string _q_normalshow;
    public string q_normalshow {
        get { return _q_normalshow == null ? GetString(idx_q_normalshow) : _q_normalshow; }
        set { _q_normalshow = value; }
    }

    ///<summary>Vip扫荡额外奖励[随聊机       概率1万分比]</summary>
    private int idx_q_seniorshow;
    private string _q_seniorshow;
    public string q_seniorshow {
        get { return _q_seniorshow == null ? GetString(idx_q_seniorshow) : _q_seniorshow; }
        set { _q_seniorshow = value; }
    }

    ///<summary>道具随机系数[每一项为 道具id：随机下限1万分比-随机上限1万分比  ]</summary>
    private int idx_q_rewardcoefficient;
    private string _q_rewardcoefficient;
    public string q_rewardcoefficient {
        get { return _q_rewardcoefficient == null ? GetString(idx_q_rewardcoefficient) : _q_rewardcoefficient; }
        set { _q_rewardcoefficient = value; }
    }

    ///<summary>奖励经验[道具id：奖：万分比]</summary>
    private int idx_q_rexp;
    private string _q_rexp;
    public string q_rexp {
        get { return _q_rexp == null ? GetString(idx_q_rexp) : _q_rexp; }
        set { _q_rexp = value; }
    }

    ///<summary>奖励经验vip[道具id：奖：万分比]</summary>
    private int idx_q_rexp_senior;
    private string _q_rexp_senior;
    public string q_rexp_senior {
        get { return _q_rexp_senior == null ? GetString(idx_q_rexp_senior) : _q_rexp_senior; }
        set { _q_rexp_senior = value; }
    }

    /// <summary>
    /// The five ReadStringIdx calls come after all the integer reads, and their order decides which
    /// index lands in which text property.
    /// </summary>
    protected override bool reading()
    {
        _q_id = readInt();
        _q_fuctiontype = readInt();
        _q_name = readInt();
        _q_level_min = readInt();
        _q_level_max = readInt();
        _q_seniorsweep_costgold = readInt();
        idx_q_normalshow = ReadStringIdx();
        idx_q_seniorshow = ReadStringIdx();
        idx_q_rewardcoefficient = ReadStringIdx();
        idx_q_rexp = ReadStringIdx();
        idx_q_rexp_senior = ReadStringIdx();

        return true;
    }
}

}

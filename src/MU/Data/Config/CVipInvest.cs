/*
 * Holds one row of the q_vip_invest config table: six integer columns and one text column, read in
 * a fixed order by reading(). The text column is kept only as an index, and GetString turns it
 * into text each time q_reward is read while no value has been set.
 */
namespace MU.Data.Config {

public class CVipInvest : CfgBean
{
    public static string TableName = "q_vip_invest";

    ///<summary>vip购买条件</summary>
    private int _q_id;
    public int q_id {
        get { return _q_id; }
        set { _q_id = value; }
    }

    ///<summary>VIP等级下限</summary>
    private int _q_level_min;
    public int q_level_min {
        get { return _q_level_min; }
        set { _q_level_min = value; }
    }

    ///<summary>VIP等级上限</summary>
    private int _q_level_max;
    public int q_level_max {
        get { return _q_level_max; }
        set { _q_level_max = value; }
    }

    ///<summary>类型</summary>
    private int _q_style;
    public int q_style {
        get { return _q_style; }
        set { _q_style = value; }
    }

    ///<summary>免费次数（2015.11增加循环概念）</summary>
    private int _q_circle_round;
    public int q_circle_round {
        get { return _q_circle_round; }
        set { _q_circle_round = value; }
    }

    ///<summary>免费的轮回冷却（2015.11增加循环概念）</summary>
    private int _q_circle_date;
    public int q_circle_date {
        get { return _q_circle_date; }
        set { _q_circle_date = value; }
    }

    ///<summary>奖励</summary>
    private int idx_q_reward;
    private string _q_reward;
    public string q_reward {
        get { return _q_reward == null ? GetString(idx_q_reward) : _q_reward; }
        set { _q_reward = value; }
    }

    /// <summary>
    /// Columns are read in declared order. Reordering any call would shift every later value into
    /// the wrong field.
    /// </summary>
    protected override bool reading()
    {
        _q_id = readInt();
        _q_level_min = readInt();
        _q_level_max = readInt();
        _q_style = readInt();
        _q_circle_round = readInt();
        _q_circle_date = readInt();
        idx_q_reward = ReadStringIdx();

        return true;
    }
}

}

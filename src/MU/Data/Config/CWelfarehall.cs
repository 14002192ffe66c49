/*
 * Maps one row of the q_welfarehall config table, whose integer columns and string indexes are
 * interleaved as reading() consumes them. The three text properties look up their text through
 * GetString from the stored index unless a non-null value was assigned. An assignment therefore
 * overrides the table text for this instance only.
 */
namespace MU.Data.Config {

public class CWelfarehall : CfgBean
{
    public static string TableName = "q_welfarehall";

    ///<summary>ID号</summary>
    private int _q_id;
    public int q_id {
        get { return _q_id; }
        set { _q_id = value; }
    }

    ///<summary>功能类型</summary>
    private int _q_fuctiontype;
    public int q_fuctiontype {
        get { return _q_fuctiontype; }
        set { _q_fuctiontype = value; }
    }
    ///<summary>玩家界面标题名称</summary>
    private int idx_q_name;
    private string _q_name;
    public string q_name {
        get { return _q_name == null ? GetString(idx_q_name) : _q_name; }
        set { _q_name = value; }
    }

    ///<summary>活动id</summary>
    private int _q_active_event_id;
    public int q_active_event_id {
        get { return _q_active_event_id; }
        set { _q_active_event_id = value; }
    }
    ///<summary>开启条件</summary>
    private int idx_q_opencondition;
    private string _q_opencondition;
    public string q_opencondition {
        get { return _q_opencondition == null ? GetString(idx_q_opencondition) : _q_opencondition; }
        set { _q_opencondition = value; }
    }

    ///<summary>兑换积分</summary>
    private int _q_score;
    public int q_score {
        get { return _q_score; }
        set { _q_score = value; }
    }

    ///<summary>UI界面</summary>
    private int idx_q_openui;
    private string _q_openui;
    public string q_openui {
        get { return _q_openui == null ? GetString(idx_q_openui) : _q_openui; }
        set { _q_openui = value; }
    }

    /// <summary>
    /// Integers and string indexes alternate here, so this sequence must match the table's column
    /// order exactly, or every later field misaligns.
    /// </summary>
    protected override bool reading()
    {
        _q_id = readInt();
        _q_fuctiontype = readInt();
        idx_q_name = ReadStringIdx();
        _q_active_event_id = readInt();
        idx_q_opencondition = ReadStringIdx();
        _q_score = readInt();
        idx_q_openui = ReadStringIdx();

        return true;
    }
}

}

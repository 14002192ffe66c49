/*
 * Maps one q_red_packet row. reading() reads q_id, then the describe and title string indexes,
 * then eleven integer columns covering get type and value, return, cycle, times, delete and send
 * times, awards, number and the notice flag. Describe and title are resolved through GetString on
 * access unless a non-null string was assigned.
 */
namespace MU.Data.Config
{
  public class CRedPacket : CfgBean
  {
    public static string TableName = "q_red_packet";
    private int _q_id;
    /// <summary>
    /// Index into the string table for the description. The matching _q_describe field overrides it
    /// only while it is non-null.
    /// </summary>
    private int idx_q_describe;
    private string _q_describe;
    private int idx_q_title;
    private string _q_title;
    private int _q_get_type;
    private int _q_get_value;
    private int _q_return;
    private int _q_cycle;
    private int _q_times;
    private int _q_deletetime;
    private int _q_sendtime;
    private int _q_awards;
    private int _q_hum_number;
    private int _q_is_notice;

    public int q_id
    {
      get { return _q_id; }
      set { _q_id = value; }
    }

    public string q_describe
    {
      get { return _q_describe == null ? GetString(idx_q_describe) : _q_describe; }
      set { _q_describe = value; }
    }

    public string q_title
    {
      get { return _q_title == null ? GetString(idx_q_title) : _q_title; }
      set { _q_title = value; }
    }

    public int q_get_type
    {
      get { return _q_get_type; }
      set { _q_get_type = value; }
    }

    public int q_get_value
    {
      get { return _q_get_value; }
      set { _q_get_value = value; }
    }

    public int q_return
    {
      get { return _q_return; }
      set { _q_return = value; }
    }

    public int q_cycle
    {
      get { return _q_cycle; }
      set { _q_cycle = value; }
    }

    public int q_times
    {
      get { return _q_times; }
      set { _q_times = value; }
    }

    public int q_deletetime
    {
      get { return _q_deletetime; }
      set { _q_deletetime = value; }
    }

    public int q_sendtime
    {
      get { return _q_sendtime; }
      set { _q_sendtime = value; }
    }

    public int q_awards
    {
      get { return _q_awards; }
      set { _q_awards = value; }
    }

    public int q_hum_number
    {
      get { return _q_hum_number; }
      set { _q_hum_number = value; }
    }

    public int q_is_notice
    {
      get { return _q_is_notice; }
      set { _q_is_notice = value; }
    }

    protected override bool reading()
    {
      // The two string indexes sit right after q_id, before every other integer column. Their
      // order (describe, then title) must match the stored columns.
      _q_id = readInt();
      idx_q_describe = ReadStringIdx();
      idx_q_title = ReadStringIdx();
      _q_get_type = readInt();
      _q_get_value = readInt();
      _q_return = readInt();
      _q_cycle = readInt();
      _q_times = readInt();
      _q_deletetime = readInt();
      _q_sendtime = readInt();
      _q_awards = readInt();
      _q_hum_number = readInt();
      _q_is_notice = readInt();
      // Always reports success. The integer fields are kept exactly as read, with no range or unit
      // conversion.
      return true;
    }
  }
}

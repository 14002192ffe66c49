/*
 * Maps one q_neutral_map row with two integer and two string columns, read alternately as id, icon
 * index, level and drop index. Icon and drop text are looked up through GetString on every get,
 * unless a setter stored a non-null string.
 */
namespace MU.Data.Config
{
  public class CNeutralMap : CfgBean
  {
    public static string TableName = "q_neutral_map";
    private int _q_id;
    private int idx_q_icon;
    private string _q_icon;
    private int _q_level;
    private int idx_q_drop_neutrality;
    private string _q_drop_neutrality;

    public int q_id
    {
      get { return _q_id; }
      set { _q_id = value; }
    }

    public string q_icon
    {
      get { return _q_icon == null ? GetString(idx_q_icon) : _q_icon; }
      set { _q_icon = value; }
    }

    public int q_level
    {
      get { return _q_level; }
      set { _q_level = value; }
    }

    public string q_drop_neutrality
    {
      get { return _q_drop_neutrality == null ? GetString(idx_q_drop_neutrality) : _q_drop_neutrality; }
      set { _q_drop_neutrality = value; }
    }

    protected override bool reading()
    {
      _q_id = readInt();
      idx_q_icon = ReadStringIdx();
      _q_level = readInt();
      idx_q_drop_neutrality = ReadStringIdx();
      return true;
    }
  }
}

/*
 * Maps one q_refine row: three integers, a name string index, then level and value. q_name returns
 * the GetString text for the stored index unless a non-null name was set on this object.
 */
namespace MU.Data.Config
{
  public class CRefine : CfgBean
  {
    public static string TableName = "q_refine";
    private int _q_id;
    private int _q_type;
    private int _q_refine_type;
    private int idx_q_name;
    private string _q_name;
    private int _q_level;
    private int _q_value;

    public int q_id
    {
      get { return _q_id; }
      set { _q_id = value; }
    }

    public int q_type
    {
      get { return _q_type; }
      set { _q_type = value; }
    }

    public int q_refine_type
    {
      get { return _q_refine_type; }
      set { _q_refine_type = value; }
    }

    public string q_name
    {
      get { return _q_name == null ? GetString(idx_q_name) : _q_name; }
      set { _q_name = value; }
    }

    public int q_level
    {
      get { return _q_level; }
      set { _q_level = value; }
    }

    public int q_value
    {
      get { return _q_value; }
      set { _q_value = value; }
    }

    protected override bool reading()
    {
      _q_id = readInt();
      _q_type = readInt();
      _q_refine_type = readInt();
      // The name is the fourth column, between q_refine_type and q_level. Moving this read would
      // assign q_level and q_value the wrong columns.
      idx_q_name = ReadStringIdx();
      _q_level = readInt();
      _q_value = readInt();
      return true;
    }
  }
}

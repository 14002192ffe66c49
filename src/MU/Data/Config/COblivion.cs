/*
 * Maps one q_oblivion row. reading() reads q_id, q_int_value, a string index and q_type, in that
 * order. q_string_value returns the GetString text for that index until a non-null string is
 * assigned, so each row carries an integer and a string value side by side.
 */
namespace MU.Data.Config
{
  public class COblivion : CfgBean
  {
    public static string TableName = "q_oblivion";
    private int _q_id;
    private int _q_int_value;
    private int idx_q_string_value;
    private string _q_string_value;
    private int _q_type;

    public int q_id
    {
      get { return _q_id; }
      set { _q_id = value; }
    }

    public int q_int_value
    {
      get { return _q_int_value; }
      set { _q_int_value = value; }
    }

    public string q_string_value
    {
      get { return _q_string_value == null ? GetString(idx_q_string_value) : _q_string_value; }
      set { _q_string_value = value; }
    }

    public int q_type
    {
      get { return _q_type; }
      set { _q_type = value; }
    }

    protected override bool reading()
    {
      _q_id = readInt();
      _q_int_value = readInt();
      idx_q_string_value = ReadStringIdx();
      _q_type = readInt();
      return true;
    }
  }
}

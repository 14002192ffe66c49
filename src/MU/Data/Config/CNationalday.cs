/*
 * Holds one row of the q_nationalday table. reading() fills the integer columns and the three
 * string-index columns in a fixed order. The string properties turn their stored indexes into text
 * through GetString each time they are read, unless a non-null string was assigned. Assigning null
 * to one of them brings the lookup back.
 */
namespace MU.Data.Config
{
  public class CNationalday : CfgBean
  {
    public static string TableName = "q_nationalday";
    private int _q_id;
    private int _q_order;
    private int _q_hai_frequency;
    private int _q_hai_number;
    /// <summary>
    /// Index of the q_open_ui text as stored by reading(). _q_open_ui stays null until the setter
    /// is used, so the getter resolves this index instead.
    /// </summary>
    private int idx_q_open_ui;
    private string _q_open_ui;
    private int idx_q_open_ui_welfarehall;
    private string _q_open_ui_welfarehall;
    private int _q_hai_type;
    private int _q_function;
    private int idx_q_txt;
    private string _q_txt;

    public int q_id
    {
      get { return _q_id; }
      set { _q_id = value; }
    }

    public int q_order
    {
      get { return _q_order; }
      set { _q_order = value; }
    }

    public int q_hai_frequency
    {
      get { return _q_hai_frequency; }
      set { _q_hai_frequency = value; }
    }

    public int q_hai_number
    {
      get { return _q_hai_number; }
      set { _q_hai_number = value; }
    }

    public string q_open_ui
    {
      get { return _q_open_ui == null ? GetString(idx_q_open_ui) : _q_open_ui; }
      set { _q_open_ui = value; }
    }

    public string q_open_ui_welfarehall
    {
      get { return _q_open_ui_welfarehall == null ? GetString(idx_q_open_ui_welfarehall) : _q_open_ui_welfarehall; }
      set { _q_open_ui_welfarehall = value; }
    }

    public int q_hai_type
    {
      get { return _q_hai_type; }
      set { _q_hai_type = value; }
    }

    public int q_function
    {
      get { return _q_function; }
      set { _q_function = value; }
    }

    public string q_txt
    {
      get { return _q_txt == null ? GetString(idx_q_txt) : _q_txt; }
      set { _q_txt = value; }
    }

    /// <summary>
    /// readInt and ReadStringIdx take no column argument, so the call order is the column order.
    /// Moving a line, such as the two UI indexes between q_hai_number and q_hai_type, would give
    /// every later field the wrong value. Always returns true.
    /// </summary>
    protected override bool reading()
    {
      _q_id = readInt();
      _q_order = readInt();
      _q_hai_frequency = readInt();
      _q_hai_number = readInt();
      idx_q_open_ui = ReadStringIdx();
      idx_q_open_ui_welfarehall = ReadStringIdx();
      _q_hai_type = readInt();
      _q_function = readInt();
      idx_q_txt = ReadStringIdx();
      return true;
    }
  }
}

/*
 * Maps one q_nationalshop row. reading() takes q_id, the q_good string index, q_limit, the q_price
 * string index and q_mark, in that order. q_good and q_price stay as indexes until their getters
 * resolve them with GetString.
 */
namespace MU.Data.Config
{
  public class CNationalshop : CfgBean
  {
    public static string TableName = "q_nationalshop";
    private int _q_id;
    private int idx_q_good;
    private string _q_good;
    private int _q_limit;
    private int idx_q_price;
    private string _q_price;
    private int _q_mark;

    public int q_id
    {
      get { return _q_id; }
      set { _q_id = value; }
    }

    public string q_good
    {
      // A non-null value set here takes precedence over the table text. The index is kept, so
      // setting null restores the looked-up text.
      get { return _q_good == null ? GetString(idx_q_good) : _q_good; }
      set { _q_good = value; }
    }

    public int q_limit
    {
      get { return _q_limit; }
      set { _q_limit = value; }
    }

    public string q_price
    {
      get { return _q_price == null ? GetString(idx_q_price) : _q_price; }
      set { _q_price = value; }
    }

    public int q_mark
    {
      get { return _q_mark; }
      set { _q_mark = value; }
    }

    protected override bool reading()
    {
      _q_id = readInt();
      idx_q_good = ReadStringIdx();
      _q_limit = readInt();
      idx_q_price = ReadStringIdx();
      _q_mark = readInt();
      return true;
    }
  }
}

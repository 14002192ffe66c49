/*
 * Maps one q_pandora_show row. reading() reads five integers (id, then two type and amount pairs
 * for cost and shown cost) and then one string index for q_item. q_item turns that index into text
 * through GetString while no override is set.
 */
namespace MU.Data.Config
{
  public class CPandoraShow : CfgBean
  {
    public static string TableName = "q_pandora_show";
    private int _q_id;
    private int _q_cost_type;
    private int _q_cost;
    private int _q_cost_show_type;
    private int _q_cost_show;
    private int idx_q_item;
    private string _q_item;

    public int q_id
    {
      get { return _q_id; }
      set { _q_id = value; }
    }

    public int q_cost_type
    {
      get { return _q_cost_type; }
      set { _q_cost_type = value; }
    }

    public int q_cost
    {
      get { return _q_cost; }
      set { _q_cost = value; }
    }

    public int q_cost_show_type
    {
      get { return _q_cost_show_type; }
      set { _q_cost_show_type = value; }
    }

    public int q_cost_show
    {
      get { return _q_cost_show; }
      set { _q_cost_show = value; }
    }

    public string q_item
    {
      get { return _q_item == null ? GetString(idx_q_item) : _q_item; }
      set { _q_item = value; }
    }

    protected override bool reading()
    {
      _q_id = readInt();
      _q_cost_type = readInt();
      _q_cost = readInt();
      _q_cost_show_type = readInt();
      _q_cost_show = readInt();
      // The only string column comes last, after the four cost integers. Adding a column before it
      // would shift this read.
      idx_q_item = ReadStringIdx();
      return true;
    }
  }
}

/*
 * Holds one q_puppet_reward row. It has a regular and a senior set of reward columns, plus name,
 * description, explanation and level-range data. reading() consumes every column in one fixed
 * sequence. Integers go straight into fields, and text columns are kept as indexes that the string
 * getters resolve through GetString only when accessed. A string property that has been assigned a
 * non-null value returns that value instead of the table text.
 */
namespace MU.Data.Config
{
  public class CPuppetReward : CfgBean
  {
    public static string TableName = "q_puppet_reward";
    private int _q_id;
    private int _q_type;
    private int idx_q_value;
    private string _q_value;
    private int _q_evaluate;
    private int _q_level_min;
    private int _q_level_max;
    /// <summary>
    /// The name and description columns are read one after the other, so these two indexes must
    /// stay adjacent in reading().
    /// </summary>
    private int idx_q_name;
    private string _q_name;
    private int idx_q_desc;
    private string _q_desc;
    private int _q_rexp;
    private int _q_money;
    private int _q_remoney;
    private int _q_sp;
    private int _q_rune_num;
    /// <summary>
    /// Three separate text columns: reward, reward_client and getreward. Each has its own index and
    /// override field, and each is resolved independently.
    /// </summary>
    private int idx_q_reward;
    private string _q_reward;
    private int idx_q_reward_client;
    private string _q_reward_client;
    private int idx_q_getreward;
    private string _q_getreward;
    /// <summary>
    /// Read just before q_price and the senior block. It is kept as a plain int, and nothing in
    /// this class interprets its value.
    /// </summary>
    private int _q_is_senior_reward;
    private int _q_price;
    /// <summary>
    /// The senior fields mirror the regular ones. rexp, money, remoney, sp and rune_num, then
    /// reward and reward_client, each have a _senior twin that is read in the same relative order.
    /// </summary>
    private int _q_rexp_senior;
    private int _q_money_senior;
    private int _q_remoney_senior;
    private int _q_sp_senior;
    private int _q_rune_num_senior;
    private int idx_q_reward_senior;
    private string _q_reward_senior;
    private int idx_q_reward_client_senior;
    private string _q_reward_client_senior;
    private int idx_q_explain;
    private string _q_explain;
    private int _q_score;
    private int _q_systemmessage;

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

    public string q_value
    {
      // Worked case: if reading() stored index 7 and nothing was assigned, this returns
      // GetString(7). After q_value = "x" it returns "x". After q_value = null it returns
      // GetString(7) again.
      get { return _q_value == null ? GetString(idx_q_value) : _q_value; }
      set { _q_value = value; }
    }

    public int q_evaluate
    {
      get { return _q_evaluate; }
      set { _q_evaluate = value; }
    }

    public int q_level_min
    {
      get { return _q_level_min; }
      set { _q_level_min = value; }
    }

    public int q_level_max
    {
      get { return _q_level_max; }
      set { _q_level_max = value; }
    }

    public string q_name
    {
      get { return _q_name == null ? GetString(idx_q_name) : _q_name; }
      set { _q_name = value; }
    }

    public string q_desc
    {
      get { return _q_desc == null ? GetString(idx_q_desc) : _q_desc; }
      set { _q_desc = value; }
    }

    public int q_rexp
    {
      get { return _q_rexp; }
      set { _q_rexp = value; }
    }

    public int q_money
    {
      get { return _q_money; }
      set { _q_money = value; }
    }

    public int q_remoney
    {
      get { return _q_remoney; }
      set { _q_remoney = value; }
    }

    public int q_sp
    {
      get { return _q_sp; }
      set { _q_sp = value; }
    }

    public int q_rune_num
    {
      get { return _q_rune_num; }
      set { _q_rune_num = value; }
    }

    public string q_reward
    {
      get { return _q_reward == null ? GetString(idx_q_reward) : _q_reward; }
      set { _q_reward = value; }
    }

    public string q_reward_client
    {
      get { return _q_reward_client == null ? GetString(idx_q_reward_client) : _q_reward_client; }
      set { _q_reward_client = value; }
    }

    public string q_getreward
    {
      get { return _q_getreward == null ? GetString(idx_q_getreward) : _q_getreward; }
      set { _q_getreward = value; }
    }

    public int q_is_senior_reward
    {
      get { return _q_is_senior_reward; }
      set { _q_is_senior_reward = value; }
    }

    public int q_price
    {
      get { return _q_price; }
      set { _q_price = value; }
    }

    public int q_rexp_senior
    {
      get { return _q_rexp_senior; }
      set { _q_rexp_senior = value; }
    }

    public int q_money_senior
    {
      get { return _q_money_senior; }
      set { _q_money_senior = value; }
    }

    public int q_remoney_senior
    {
      get { return _q_remoney_senior; }
      set { _q_remoney_senior = value; }
    }

    public int q_sp_senior
    {
      get { return _q_sp_senior; }
      set { _q_sp_senior = value; }
    }

    public int q_rune_num_senior
    {
      get { return _q_rune_num_senior; }
      set { _q_rune_num_senior = value; }
    }

    public string q_reward_senior
    {
      get { return _q_reward_senior == null ? GetString(idx_q_reward_senior) : _q_reward_senior; }
      set { _q_reward_senior = value; }
    }

    public string q_reward_client_senior
    {
      get { return _q_reward_client_senior == null ? GetString(idx_q_reward_client_senior) : _q_reward_client_senior; }
      set { _q_reward_client_senior = value; }
    }

    public string q_explain
    {
      get { return _q_explain == null ? GetString(idx_q_explain) : _q_explain; }
      set { _q_explain = value; }
    }

    public int q_score
    {
      get { return _q_score; }
      set { _q_score = value; }
    }

    public int q_systemmessage
    {
      get { return _q_systemmessage; }
      set { _q_systemmessage = value; }
    }

    /// <summary>
    /// Twenty-eight sequential reads in column order: id, type, value index, evaluate, the level
    /// range, name and description indexes, the regular rewards, the senior flag and price, the
    /// senior rewards, the explanation index, score and systemmessage.
    /// </summary>
    protected override bool reading()
    {
      _q_id = readInt();
      _q_type = readInt();
      idx_q_value = ReadStringIdx();
      _q_evaluate = readInt();
      _q_level_min = readInt();
      _q_level_max = readInt();
      idx_q_name = ReadStringIdx();
      idx_q_desc = ReadStringIdx();
      _q_rexp = readInt();
      _q_money = readInt();
      _q_remoney = readInt();
      _q_sp = readInt();
      _q_rune_num = readInt();
      idx_q_reward = ReadStringIdx();
      idx_q_reward_client = ReadStringIdx();
      idx_q_getreward = ReadStringIdx();
      // The senior flag and q_price separate the regular reward block from the senior one.
      // Removing either read would push every senior value one column off.
      _q_is_senior_reward = readInt();
      _q_price = readInt();
      _q_rexp_senior = readInt();
      _q_money_senior = readInt();
      _q_remoney_senior = readInt();
      _q_sp_senior = readInt();
      _q_rune_num_senior = readInt();
      idx_q_reward_senior = ReadStringIdx();
      idx_q_reward_client_senior = ReadStringIdx();
      idx_q_explain = ReadStringIdx();
      _q_score = readInt();
      _q_systemmessage = readInt();
      // Values are stored exactly as read. No check is made here, for example that q_level_min is
      // not above q_level_max.
      return true;
    }
  }
}

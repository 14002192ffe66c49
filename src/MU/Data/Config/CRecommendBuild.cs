/*
 * Maps one q_recommend_build row of seven integers: serial, job, level and four attribute limits
 * (str, agi, vit, int). Unlike the q_-prefixed tables, it has no string columns, so every property
 * is a direct field with no GetString lookup.
 */
namespace MU.Data.Config
{
  public class CRecommendBuild : CfgBean
  {
    public static string TableName = "q_recommend_build";
    private int _serial;
    private int _job;
    private int _level;
    private int _str_limit;
    private int _agi_limit;
    private int _vit_limit;
    private int _int_limit;

    public int serial
    {
      get { return _serial; }
      set { _serial = value; }
    }

    public int job
    {
      get { return _job; }
      set { _job = value; }
    }

    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    public int str_limit
    {
      get { return _str_limit; }
      set { _str_limit = value; }
    }

    public int agi_limit
    {
      get { return _agi_limit; }
      set { _agi_limit = value; }
    }

    public int vit_limit
    {
      get { return _vit_limit; }
      set { _vit_limit = value; }
    }

    public int int_limit
    {
      get { return _int_limit; }
      set { _int_limit = value; }
    }

    /// <summary>
    /// Seven readInt calls in column order. Swapping any two limit reads would silently exchange
    /// those attribute values, because every column is an integer.
    /// </summary>
    protected override bool reading()
    {
      _serial = readInt();
      _job = readInt();
      _level = readInt();
      _str_limit = readInt();
      _agi_limit = readInt();
      _vit_limit = readInt();
      _int_limit = readInt();
      return true;
    }
  }
}

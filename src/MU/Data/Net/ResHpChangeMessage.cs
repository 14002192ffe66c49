/*
 * Carries a person id and its currentHp, both as longs, written and read in that order.
 */
using System.Xml.Serialization;

namespace MU.Data.Net
{
  public class ResHpChangeMessage : Message
  {
    private long _personId;
    private long _currentHp;
    public long personId
    {
      get { return _personId; }
      set { _personId = value; }
    }
    public long currentHp
    {
      get { return _currentHp; }
      set { _currentHp = value; }
    }

    public ResHpChangeMessage()
    {
    }

    protected override bool writing()
    {
      writeLong(personId);
      writeLong(currentHp);
      return true;
    }

    public override int getId()
    {
      return 103101;
    }

    public string getQueue()
    {
      return null;
    }

    public string getServer()
    {
      return null;
    }

    /// <summary>
    /// Both fields are longs, so reading them in swapped order would exchange the id and the hp
    /// without any error.
    /// </summary>
    protected override bool reading()
    {
      personId = readLong();
      currentHp = readLong();
      return true;
    }
  }
}

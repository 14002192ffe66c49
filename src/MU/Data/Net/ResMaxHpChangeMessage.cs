/*
 * Carries a person id, current hp and max hp, all three as longs, written and read in that order.
 */
using System.Xml.Serialization;

namespace MU.Data.Net
{
  public class ResMaxHpChangeMessage : Message
  {
    private long _personId;
    private long _currentHp;
    private long _maxHp;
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
    public long maxHp
    {
      get { return _maxHp; }
      set { _maxHp = value; }
    }

    public ResMaxHpChangeMessage()
    {
    }

    protected override bool writing()
    {
      writeLong(personId);
      writeLong(currentHp);
      writeLong(maxHp);
      return true;
    }

    public override int getId()
    {
      return 103109;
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
    /// With three longs in a row, only the read order tells them apart. Reading currentHp and maxHp
    /// in swapped order would exchange them silently, so this order must match writing exactly.
    /// </summary>
    protected override bool reading()
    {
      personId = readLong();
      currentHp = readLong();
      maxHp = readLong();
      return true;
    }
  }
}

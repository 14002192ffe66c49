/*
 * Carries a person id as a long and currentFp as an int, written and read in that order.
 */
using System.Xml.Serialization;

namespace MU.Data.Net
{
  public class ResFpChangeMessage : Message
  {
    private long _personId;
    private int _currentFp;
    public long personId
    {
      get { return _personId; }
      set { _personId = value; }
    }
    /// <summary>
    /// Unlike the long currentHp in the hp change message, this is an int, so it goes through
    /// writeInt and readInt.
    /// </summary>
    public int currentFp
    {
      get { return _currentFp; }
      set { _currentFp = value; }
    }

    public ResFpChangeMessage()
    {
    }

    protected override bool writing()
    {
      writeLong(personId);
      writeInt(currentFp);
      return true;
    }

    public override int getId()
    {
      return 511402;
    }

    public string getQueue()
    {
      return null;
    }

    public string getServer()
    {
      return null;
    }

    protected override bool reading()
    {
      personId = readLong();
      currentFp = readInt();
      return true;
    }
  }
}

/*
 * Carries a person id as a long plus current mp and max mp as ints, written and read in the order
 * long, int, int.
 */
using System.Xml.Serialization;

namespace MU.Data.Net
{
  public class ResMaxMpChangeMessage : Message
  {
    private long _personId;
    /// <summary>
    /// The mp values are ints here, while the hp counterparts are longs, so they use writeInt and
    /// readInt. CurrentMp must still be read before maxMp.
    /// </summary>
    private int _currentMp;
    private int _maxMp;
    public long personId
    {
      get { return _personId; }
      set { _personId = value; }
    }
    public int currentMp
    {
      get { return _currentMp; }
      set { _currentMp = value; }
    }
    public int maxMp
    {
      get { return _maxMp; }
      set { _maxMp = value; }
    }

    public ResMaxMpChangeMessage()
    {
    }

    protected override bool writing()
    {
      writeLong(personId);
      writeInt(currentMp);
      writeInt(maxMp);
      return true;
    }

    public override int getId()
    {
      return 103110;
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
      currentMp = readInt();
      maxMp = readInt();
      return true;
    }
  }
}

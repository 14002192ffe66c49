/*
 * Carries one guildGroup byte, written with writeByte and read with readByte, so only values from
 * 0 to 255 fit.
 */
using System.Xml.Serialization;

namespace MU.Data.Net
{
  public class ResGuildGroupChangedMessage : Message
  {
    /// <summary>
    /// Because the field is a byte, an int group value has to be cast down before it is assigned.
    /// </summary>
    private byte _guildGroup;
    public byte guildGroup
    {
      get { return _guildGroup; }
      set { _guildGroup = value; }
    }

    public ResGuildGroupChangedMessage()
    {
    }

    protected override bool writing()
    {
      writeByte(guildGroup);
      return true;
    }

    public override int getId()
    {
      return 511015;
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
      guildGroup = readByte();
      return true;
    }
  }
}

/*
 * Carries one freeRenamed bool, sent with writeBool and restored with readBool; it is the only
 * bool field among these messages.
 */
using System.Xml.Serialization;

namespace MU.Data.Net
{
  public class ResFreeRenameStateMessage : Message
  {
    private bool _freeRenamed;
    public bool freeRenamed
    {
      get { return _freeRenamed; }
      set { _freeRenamed = value; }
    }

    public ResFreeRenameStateMessage()
    {
    }

    protected override bool writing()
    {
      writeBool(freeRenamed);
      return true;
    }

    public override int getId()
    {
      return 103223;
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
    /// Reads back the single value that writing emitted, so the payload holds nothing else.
    /// </summary>
    protected override bool reading()
    {
      freeRenamed = readBool();
      return true;
    }
  }
}

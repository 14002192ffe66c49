/*
 * A Message with no fields: writing and reading both return true without writing or reading
 * anything, so it carries nothing beyond the number getId returns.
 */
using System.Xml.Serialization;

namespace MU.Data.Net
{
  public class ReqVipPlayerChangeMapToServerMessage : Message
  {
    public ReqVipPlayerChangeMapToServerMessage()
    {
    }

    protected override bool writing()
    {
      return true;
    }

    public override int getId()
    {
      return 103214;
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
      return true;
    }
  }
}

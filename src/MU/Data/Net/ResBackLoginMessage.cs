/*
 * An empty Message: writing and reading do nothing but return true, so it carries no payload
 * beyond the number getId returns.
 */
using System.Xml.Serialization;

namespace MU.Data.Net
{
  public class ResBackLoginMessage : Message
  {
    public ResBackLoginMessage()
    {
    }

    protected override bool writing()
    {
      return true;
    }

    public override int getId()
    {
      return 810007;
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

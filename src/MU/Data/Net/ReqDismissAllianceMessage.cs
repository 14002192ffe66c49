/*
 * Request with an empty body under message id 730183: writing and reading touch no data and return
 * true, so the id alone carries the request.
 */
namespace MU.Data.Net {
  /// <summary>
  /// 会长技能解除公会联盟
  /// </summary>
  public class ReqDismissAllianceMessage : Message {

    public ReqDismissAllianceMessage() {
    }

    protected override bool writing() {
      return true;
    }

    public override int getId() {
      return 730183;
    }

    public string getQueue() {
      return null;
    }

    public string getServer() {
      return null;
    }

    protected override bool reading() {
      return true;
    }
  }
}

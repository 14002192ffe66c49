/*
 * Request with no fields under message id 730133; writing and reading are empty and return true.
 */
namespace MU.Data.Net {
  /// <summary>
  /// 请求公会副本
  /// </summary>
  public class ReqGuildInfoMessage : Message {

    public ReqGuildInfoMessage() {
    }

    protected override bool writing() {
      return true;
    }

    public override int getId() {
      return 730133;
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

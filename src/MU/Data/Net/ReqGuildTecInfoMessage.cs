/*
 * Bodiless request under message id 730119; writing and reading do nothing beyond returning true.
 */
namespace MU.Data.Net {
  /// <summary>
  /// 请求公会科技信息
  /// </summary>
  public class ReqGuildTecInfoMessage : Message {

    public ReqGuildTecInfoMessage() {
    }

    protected override bool writing() {
      return true;
    }

    public override int getId() {
      return 730119;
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

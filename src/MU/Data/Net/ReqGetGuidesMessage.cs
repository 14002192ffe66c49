/*
 * Bodiless request under message id 120218, in the 120xxx range used by the other guide messages
 * rather than the 730xxx guild range; writing and reading do nothing and return true.
 */
namespace MU.Data.Net {
  /// <summary>
  /// 请求你引导数据信息
  /// </summary>
  public class ReqGetGuidesMessage : Message {

    public ReqGetGuidesMessage() {
    }

    protected override bool writing() {
      return true;
    }

    public override int getId() {
      return 120218;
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

/*
 * Request with no body: writing and reading add nothing and return true, so the id 730117 from
 * getId is all that distinguishes it.
 */
namespace MU.Data.Net {
  /// <summary>
  /// 请求军团boss当前血量
  /// </summary>
  public class ReqBannerBossCurrentHp : Message {

    public ReqBannerBossCurrentHp() {
    }

    protected override bool writing() {
      return true;
    }

    public override int getId() {
      return 730117;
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

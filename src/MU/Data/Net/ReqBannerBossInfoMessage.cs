/*
 * Carries no fields: both serializers are empty and succeed, and getId gives 730121, the only
 * value that identifies this request.
 */
namespace MU.Data.Net {
  public class ReqBannerBossInfoMessage : Message {

    public ReqBannerBossInfoMessage() {
    }

    protected override bool writing() {
      return true;
    }

    public override int getId() {
      // 请求bossInfo
      return 730121;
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

/*
 * Bodiless request under message id 730131: both writing and reading are empty and return true, so
 * the id is the only thing that sets it apart.
 */
namespace MU.Data.Net {
  /// <summary>
  /// 领取公会福利
  /// </summary>
  public class ReqDrawBannerSalaryMessage : Message {

    public ReqDrawBannerSalaryMessage() {
    }

    protected override bool writing() {
      return true;
    }

    public override int getId() {
      return 730131;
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

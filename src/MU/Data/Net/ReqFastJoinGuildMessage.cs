/*
 * Quick-join request with no fields: both serializers write and read nothing and return true,
 * which leaves the id 730106 to identify it.
 */
namespace MU.Data.Net {
  /// <summary>
  /// 角色快速入会
  /// </summary>
  public class ReqFastJoinGuildMessage : Message {

    public ReqFastJoinGuildMessage() {
    }

    protected override bool writing() {
      return true;
    }

    public override int getId() {
      return 730106;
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

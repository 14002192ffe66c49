/*
 * Request for the member list with no body. Message id 730103 alone identifies it, and both
 * serializers return true without touching data.
 */
namespace MU.Data.Net {
  /// <summary>
  /// 请求成员列表
  /// </summary>
  public class ReqGetMemberListMessage : Message {

    public ReqGetMemberListMessage() {
    }

    protected override bool writing() {
      return true;
    }

    public override int getId() {
      return 730103;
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

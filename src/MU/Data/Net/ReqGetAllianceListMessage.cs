/*
 * Query for the alliance list, filtered by one name string, under message id 730182.
 */
namespace MU.Data.Net {
  /// <summary>
  /// 查询联盟信息列表
  /// </summary>
  public class ReqGetAllianceListMessage : Message {
    private string _name;

    public ReqGetAllianceListMessage() {
    }

    public string name {
      get {
        return _name;
      }
      set {
        _name = value;
      }
    }

    protected override bool writing() {
      // The name is passed straight to writeString, with no check for null or empty.
      writeString(name);
      return true;
    }

    public override int getId() {
      return 730182;
    }

    public string getQueue() {
      return null;
    }

    public string getServer() {
      return null;
    }

    protected override bool reading() {
      name = readString();
      return true;
    }
  }
}

/*
 * Query for the members of an alliance, keyed by one guild id, under message id 730184. The body
 * is that single long, written and read alone.
 */
namespace MU.Data.Net {
  /// <summary>
  /// 查询联盟成员列表
  /// </summary>
  public class ReqGetAllianceMemberListMessage : Message {
    private long _guildId;

    public ReqGetAllianceMemberListMessage() {
    }

    public long guildId {
      get {
        return _guildId;
      }
      set {
        _guildId = value;
      }
    }

    protected override bool writing() {
      writeLong(guildId);
      return true;
    }

    public override int getId() {
      return 730184;
    }

    public string getQueue() {
      return null;
    }

    public string getServer() {
      return null;
    }

    protected override bool reading() {
      guildId = readLong();
      return true;
    }
  }
}

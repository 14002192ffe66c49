/*
 * Query for the presidents of the guilds in an alliance, keyed by one guild id. The body is a
 * single long, and getId returns 730185.
 */
namespace MU.Data.Net {
  /// <summary>
  /// 查询联盟中的公会会长信息列表
  /// </summary>
  public class ReqGetAlliancePresidentMessage : Message {
    private long _guildId;

    public ReqGetAlliancePresidentMessage() {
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
      return 730185;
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

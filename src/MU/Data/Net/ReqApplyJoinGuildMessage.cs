/*
 * Request to apply to join one guild, identified by the single long guildId. getId returns 730105
 * as its message id, and getQueue and getServer return null.
 */
namespace MU.Data.Net {
  /// <summary>
  /// 角色申请入会
  /// </summary>
  public class ReqApplyJoinGuildMessage : Message {
    private long _guildId;

    public ReqApplyJoinGuildMessage() {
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
      return 730105;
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

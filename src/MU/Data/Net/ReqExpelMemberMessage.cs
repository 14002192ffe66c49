/*
 * Request to expel a guild member, who is named only by the long playerId. getId returns 730118,
 * and getQueue and getServer return null.
 */
namespace MU.Data.Net {
  /// <summary>
  /// 申请 开除成员
  /// </summary>
  public class ReqExpelMemberMessage : Message {
    private long _playerId;

    public ReqExpelMemberMessage() {
    }

    public long playerId {
      get {
        return _playerId;
      }
      set {
        _playerId = value;
      }
    }

    protected override bool writing() {
      writeLong(playerId);
      return true;
    }

    public override int getId() {
      return 730118;
    }

    public string getQueue() {
      return null;
    }

    public string getServer() {
      return null;
    }

    protected override bool reading() {
      playerId = readLong();
      return true;
    }
  }
}

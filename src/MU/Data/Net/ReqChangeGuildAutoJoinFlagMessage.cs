/*
 * Request to change the guild's auto-join setting, sent as one byte under message id 730104.
 */
namespace MU.Data.Net {
  /// <summary>
  /// 请求改变自动入会
  /// </summary>
  public class ReqChangeGuildAutoJoinFlagMessage : Message {
    private byte _autoJoinFlag;

    public ReqChangeGuildAutoJoinFlagMessage() {
    }

    public byte autoJoinFlag {
      get {
        return _autoJoinFlag;
      }
      set {
        _autoJoinFlag = value;
      }
    }

    protected override bool writing() {
      // The flag is one raw byte, and this class puts no limit on which values are valid.
      writeByte(autoJoinFlag);
      return true;
    }

    public override int getId() {
      return 730104;
    }

    public string getQueue() {
      return null;
    }

    public string getServer() {
      return null;
    }

    protected override bool reading() {
      autoJoinFlag = readByte();
      return true;
    }
  }
}

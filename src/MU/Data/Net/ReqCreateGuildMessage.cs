/*
 * Request to create a guild with the given name, sent as one string under message id 730102.
 */
namespace MU.Data.Net {
  /// <summary>
  /// 请求创建公会
  /// </summary>
  public class ReqCreateGuildMessage : Message {
    private string _guildName;

    public ReqCreateGuildMessage() {
    }

    public string guildName {
      get {
        return _guildName;
      }
      set {
        _guildName = value;
      }
    }

    protected override bool writing() {
      // The name is written as given; this class does not trim or check it.
      writeString(guildName);
      return true;
    }

    public override int getId() {
      return 730102;
    }

    public string getQueue() {
      return null;
    }

    public string getServer() {
      return null;
    }

    protected override bool reading() {
      guildName = readString();
      return true;
    }
  }
}

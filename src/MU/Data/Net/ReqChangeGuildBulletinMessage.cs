/*
 * Request carrying new guild bulletin text as a single string, under message id 730110.
 */
namespace MU.Data.Net {
  /// <summary>
  /// 公会公告
  /// </summary>
  public class ReqChangeGuildBulletinMessage : Message {
    private string _guildBulletin;

    public ReqChangeGuildBulletinMessage() {
    }

    public string guildBulletin {
      get {
        return _guildBulletin;
      }
      set {
        _guildBulletin = value;
      }
    }

    protected override bool writing() {
      // The whole body is this one string; its length and content are not checked here.
      writeString(guildBulletin);
      return true;
    }

    public override int getId() {
      return 730110;
    }

    public string getQueue() {
      return null;
    }

    public string getServer() {
      return null;
    }

    protected override bool reading() {
      guildBulletin = readString();
      return true;
    }
  }
}

/*
 * Query for one page of guilds filtered by name, sent as a page byte and then a name string under
 * message id 730101.
 */
namespace MU.Data.Net {
  /// <summary>
  /// 查询公会信息列表
  /// </summary>
  public class ReqGetGuildListMessage : Message {
    private byte _page;
    private string _name;

    public ReqGetGuildListMessage() {
    }

    /// <summary>
    /// 页码
    /// </summary>
    public byte page {
      get {
        return _page;
      }
      set {
        _page = value;
      }
    }

    /// <summary>
    /// 公会名称
    /// </summary>
    public string name {
      get {
        return _name;
      }
      set {
        _name = value;
      }
    }

    protected override bool writing() {
      // The page is one unsigned byte, so only values from 0 to 255 can be sent; the name follows
      // it.
      writeByte(page);
      writeString(name);
      return true;
    }

    public override int getId() {
      return 730101;
    }

    public string getQueue() {
      return null;
    }

    public string getServer() {
      return null;
    }

    protected override bool reading() {
      page = readByte();
      name = readString();
      return true;
    }
  }
}

/*
 * Request to save one guide value as an int under message id 120217, in the 120xxx range shared
 * with the other guide messages.
 */
namespace MU.Data.Net {
  /// <summary>
  /// 请求保存引导数据信息
  /// </summary>
  public class ReqSaveGuidesMessage : Message {
    private int _guide;

    public ReqSaveGuidesMessage() {
    }

    public int guide {
      get {
        return _guide;
      }
      set {
        _guide = value;
      }
    }

    protected override bool writing() {
      writeInt(guide);
      return true;
    }

    public override int getId() {
      return 120217;
    }

    public string getQueue() {
      return null;
    }

    public string getServer() {
      return null;
    }

    protected override bool reading() {
      guide = readInt();
      return true;
    }
  }
}

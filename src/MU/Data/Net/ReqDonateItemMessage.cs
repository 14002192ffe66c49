/*
 * Request to donate one item, named by its long id. getId returns 730128, and the body is that
 * single long, written and read alone.
 */
namespace MU.Data.Net {
  /// <summary>
  /// 请求捐赠物品
  /// </summary>
  public class ReqDonateItemMessage : Message {
    private long _itemId;

    public ReqDonateItemMessage() {
    }

    public long itemId {
      get {
        return _itemId;
      }
      set {
        _itemId = value;
      }
    }

    protected override bool writing() {
      writeLong(itemId);
      return true;
    }

    public override int getId() {
      return 730128;
    }

    public string getQueue() {
      return null;
    }

    public string getServer() {
      return null;
    }

    protected override bool reading() {
      itemId = readLong();
      return true;
    }
  }
}

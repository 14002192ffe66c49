/*
 * Request to exchange an item, sending its long id and then an int quantity under message id
 * 730129.
 */
namespace MU.Data.Net {
  /// <summary>
  /// 申请兑换物品
  /// </summary>
  public class ReqExchangeItemMessage : Message {
    private long _itemId;
    private int _num;

    public ReqExchangeItemMessage() {
    }

    public long itemId {
      get {
        return _itemId;
      }
      set {
        _itemId = value;
      }
    }

    public int num {
      get {
        return _num;
      }
      set {
        _num = value;
      }
    }

    protected override bool writing() {
      writeLong(itemId);
      // num is sent as given, and this class does not reject zero or negative counts.
      writeInt(num);
      return true;
    }

    public override int getId() {
      return 730129;
    }

    public string getQueue() {
      return null;
    }

    public string getServer() {
      return null;
    }

    protected override bool reading() {
      itemId = readLong();
      num = readInt();
      return true;
    }
  }
}

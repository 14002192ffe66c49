/*
 * Notice carrying two equipment ids for a gem replacement query, under message id 700004, in the
 * 700xxx range shared with ResUnloadEquipGemMessage.
 */
namespace MU.Data.Net {
  /// <summary>
  /// 通知客户端查询替换宝石结果
  /// </summary>
  public class ResQueryReplaceGemMessage : Message {
    private long _equipId1;
    private long _equipId2;

    public ResQueryReplaceGemMessage() {
    }

    public long equipId1 {
      get {
        return _equipId1;
      }
      set {
        _equipId1 = value;
      }
    }

    public long equipId2 {
      get {
        return _equipId2;
      }
      set {
        _equipId2 = value;
      }
    }

    protected override bool writing() {
      // equipId1 always precedes equipId2 on the wire, so the two longs are told apart only by
      // their order.
      writeLong(equipId1);
      writeLong(equipId2);
      return true;
    }

    public override int getId() {
      return 700004;
    }

    public string getQueue() {
      return null;
    }

    public string getServer() {
      return null;
    }

    protected override bool reading() {
      equipId1 = readLong();
      equipId2 = readLong();
      return true;
    }
  }
}

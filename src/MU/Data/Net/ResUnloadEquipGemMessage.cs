/*
 * Reply to a gem unload, naming the equipment by long id and the gem slot by int position, under
 * message id 700003.
 */
namespace MU.Data.Net {
  /// <summary>
  /// 卸下宝石响应
  /// </summary>
  public class ResUnloadEquipGemMessage : Message {
    private long _equipId;
    private int _position;

    public ResUnloadEquipGemMessage() {
    }

    public long equipId {
      get {
        return _equipId;
      }
      set {
        _equipId = value;
      }
    }

    public int position {
      get {
        return _position;
      }
      set {
        _position = value;
      }
    }

    protected override bool writing() {
      writeLong(equipId);
      // The position follows the equipment id, and reading takes the two values in that same
      // order.
      writeInt(position);
      return true;
    }

    public override int getId() {
      return 700003;
    }

    public string getQueue() {
      return null;
    }

    public string getServer() {
      return null;
    }

    protected override bool reading() {
      equipId = readLong();
      position = readInt();
      return true;
    }
  }
}

/*
 * Describes one guild log entry as a time, a type byte, the acting player, that player's guild
 * power byte and an item. The two nested beans are serialized in place through writeBean and
 * readBean. Because of that, the byte layout of PlayerInfoParam and GoodsInfoRes sits inside this
 * record, and any change to them shifts every field that follows.
 */
namespace MU.Data.Net {
  /// <summary>
  /// 公会日志, 为聊天服-》gs，所以不是MI0002Info
  /// </summary>
  public class GSLog : Bean {
    private int _time;
    private byte _type;
    private PlayerInfoParam _playerInfo;
    private byte _guildPower;
    private GoodsInfoRes _goodsInfo;

    public GSLog() {
    }

    public int time {
      get {
        return _time;
      }
      set {
        _time = value;
      }
    }

    public byte type {
      get {
        return _type;
      }
      set {
        _type = value;
      }
    }

    public PlayerInfoParam playerInfo {
      get {
        return _playerInfo;
      }
      set {
        _playerInfo = value;
      }
    }

    /// <summary>
    /// 职务 , 昵称， 等级，membershipInfo内信息忽略
    /// </summary>
    public byte guildPower {
      get {
        return _guildPower;
      }
      set {
        _guildPower = value;
      }
    }

    public GoodsInfoRes goodsInfo {
      get {
        return _goodsInfo;
      }
      set {
        _goodsInfo = value;
      }
    }

    protected override bool writing() {
      writeInt(time);
      writeByte(type);
      writeBean(playerInfo);
      writeByte(guildPower);
      writeBean(goodsInfo);
      return true;
    }

    protected override bool reading() {
      time = readInt();
      type = readByte();
      // readBean is given the concrete type so that the nested bean is built as a PlayerInfoParam.
      playerInfo = this.readBean<PlayerInfoParam>();
      guildPower = readByte();
      goodsInfo = this.readBean<GoodsInfoRes>();
      return true;
    }
  }
}

/*
 * Describes a guild found by a search, with its id, name, president name, level, creation time and
 * a guild power byte. writing and reading move the six fields in the same order. The two strings
 * sit back to back, so guildName and presidentName are told apart only by their position.
 */
namespace MU.Data.Net {
  /// <summary>
  /// 其他公会信息(搜索到的)
  /// </summary>
  public class OtherGuildInfo : Bean {
    private long _guildId;
    private string _guildName;
    private string _presidentName;
    private int _guildLevel;
    private long _createTime;
    private byte _guildPowerLevel;

    public OtherGuildInfo() {
    }

    /// <summary>
    /// 公会编号
    /// </summary>
    public long guildId {
      get {
        return _guildId;
      }
      set {
        _guildId = value;
      }
    }

    public string guildName {
      get {
        return _guildName;
      }
      set {
        _guildName = value;
      }
    }

    /// <summary>
    /// 会长姓名
    /// </summary>
    public string presidentName {
      get {
        return _presidentName;
      }
      set {
        _presidentName = value;
      }
    }

    public int guildLevel {
      get {
        return _guildLevel;
      }
      set {
        _guildLevel = value;
      }
    }

    public long createTime {
      get {
        return _createTime;
      }
      set {
        _createTime = value;
      }
    }

    public byte guildPowerLevel {
      get {
        return _guildPowerLevel;
      }
      set {
        _guildPowerLevel = value;
      }
    }

    protected override bool writing() {
      writeLong(guildId);
      writeString(guildName);
      writeString(presidentName);
      writeInt(guildLevel);
      // createTime is written as a long, between the int level and the byte power level.
      writeLong(createTime);
      writeByte(guildPowerLevel);
      return true;
    }

    protected override bool reading() {
      guildId = readLong();
      guildName = readString();
      // The second string read is the president name; swapping these two reads would swap the
      // names without raising any error.
      presidentName = readString();
      guildLevel = readInt();
      createTime = readLong();
      guildPowerLevel = readByte();
      return true;
    }
  }
}

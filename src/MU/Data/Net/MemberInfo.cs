/*
 * Holds one guild member's row: identity, map, level, job, guild rank, contribution totals, salary
 * flag, team, last login, title and alliance battle side. writing sends the thirteen fields in
 * declaration order, and reading takes them back in that same order. A field that is added,
 * removed or retyped must therefore change both methods at the same position. Field widths vary: a
 * byte for the rank, a bool for the salary flag, longs for the ids and the login time, a string
 * for the name and ints for the rest.
 */
namespace MU.Data.Net {
  /// <summary>
  /// 公会成员信息
  /// </summary>
  public class MemberInfo : Bean {
    private long _playerId;
    private string _playerName;
    /// <summary>
    /// 地图id
    /// </summary>
    private int _mapModelId;
    private int _playerLevel;
    private int _job;
    /// <summary>
    /// Guild rank is kept as a single byte, matching the writeByte and readByte calls below.
    /// </summary>
    private byte _guildPowerLevel;
    /// <summary>
    /// 贡献度历史
    /// </summary>
    private int _historyContributionPoint;
    /// <summary>
    /// 贡献度剩余(捐赠)
    /// </summary>
    private int _donatePoint;
    private bool _salaryAvailable;
    private long _teamId;
    /// <summary>
    /// 上次登陆时间
    /// </summary>
    private long _lastOnlineTime;
    private int _newTitleId;
    /// <summary>
    /// 联盟战区 1.公会A 2.公会B
    /// </summary>
    private int _associationBattle;

    public MemberInfo() {
    }

    public long playerId {
      get {
        return _playerId;
      }
      set {
        _playerId = value;
      }
    }

    public string playerName {
      get {
        return _playerName;
      }
      set {
        _playerName = value;
      }
    }

    public int mapModelId {
      get {
        return _mapModelId;
      }
      set {
        _mapModelId = value;
      }
    }

    public int playerLevel {
      get {
        return _playerLevel;
      }
      set {
        _playerLevel = value;
      }
    }

    public int job {
      get {
        return _job;
      }
      set {
        _job = value;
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

    public int historyContributionPoint {
      get {
        return _historyContributionPoint;
      }
      set {
        _historyContributionPoint = value;
      }
    }

    public int donatePoint {
      get {
        return _donatePoint;
      }
      set {
        _donatePoint = value;
      }
    }

    public bool salaryAvailable {
      get {
        return _salaryAvailable;
      }
      set {
        _salaryAvailable = value;
      }
    }

    public long teamId {
      get {
        return _teamId;
      }
      set {
        _teamId = value;
      }
    }

    public long lastOnlineTime {
      get {
        return _lastOnlineTime;
      }
      set {
        _lastOnlineTime = value;
      }
    }

    public int newTitleId {
      get {
        return _newTitleId;
      }
      set {
        _newTitleId = value;
      }
    }

    public int associationBattle {
      get {
        return _associationBattle;
      }
      set {
        _associationBattle = value;
      }
    }

    protected override bool writing() {
      writeLong(playerId);
      writeString(playerName);
      writeInt(mapModelId);
      writeInt(playerLevel);
      writeInt(job);
      // The rank goes out as one byte between two ints, so reading must also use readByte here or
      // every later field misaligns.
      writeByte(guildPowerLevel);
      writeInt(historyContributionPoint);
      writeInt(donatePoint);
      // salaryAvailable goes through writeBool, the only bool in this record.
      writeBool(salaryAvailable);
      writeLong(teamId);
      writeLong(lastOnlineTime);
      writeInt(newTitleId);
      writeInt(associationBattle);
      return true;
    }

    protected override bool reading() {
      // Each read assigns through the property setter, in the exact order that writing emitted the
      // values; the method reports true regardless of content.
      playerId = readLong();
      playerName = readString();
      mapModelId = readInt();
      playerLevel = readInt();
      job = readInt();
      guildPowerLevel = readByte();
      historyContributionPoint = readInt();
      donatePoint = readInt();
      salaryAvailable = readBool();
      teamId = readLong();
      lastOnlineTime = readLong();
      newTitleId = readInt();
      // associationBattle comes last on the wire, so a new field appended after it must be added
      // at the end of both methods.
      associationBattle = readInt();
      return true;
    }
  }
}

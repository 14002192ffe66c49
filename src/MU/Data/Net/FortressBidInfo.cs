/*
 * Carries one guild's row in a fortress-battle bid ranking: its rank, id, name and weekly
 * contribution. writing and reading handle the four fields in one fixed order (int, long, string,
 * int), so a change to one method must be mirrored in the other.
 */
namespace MU.Data.Net {
  /// <summary>
  /// 城池战出价排名信息
  /// </summary>
  public class FortressBidInfo : Bean {
    private int _rank;
    private long _guildId;
    private string _guildName;
    private int _weekGuildContribution;

    public FortressBidInfo() {
    }

    /// <summary>
    /// 排名
    /// </summary>
    public int rank {
      get {
        return _rank;
      }
      set {
        _rank = value;
      }
    }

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

    public int weekGuildContribution {
      get {
        return _weekGuildContribution;
      }
      set {
        _weekGuildContribution = value;
      }
    }

    protected override bool writing() {
      writeInt(rank);
      writeLong(guildId);
      writeString(guildName);
      writeInt(weekGuildContribution);
      return true;
    }

    protected override bool reading() {
      // Reads the fields back in the order writing used, and returns true whatever the values are.
      rank = readInt();
      guildId = readLong();
      guildName = readString();
      weekGuildContribution = readInt();
      return true;
    }
  }
}

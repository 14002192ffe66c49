/*
 * Holds one player's application to join a guild and moves it to and from the wire through the
 * Bean writing and reading overrides. Both overrides must list the fields in the same order and
 * with the same widths, because reading takes values back in exactly the sequence that writing put
 * them out.
 */
namespace MU.Data.Net {
  /// <summary>
  /// 入会申请信息
  /// </summary>
  public class ApplyInfo : Bean {
    private long _applyId;
    private long _playerId;
    private string _playerName;
    private int _playerLevel;
    private int _playerJob;

    public ApplyInfo() {
    }

    public long applyId {
      get {
        return _applyId;
      }
      set {
        _applyId = value;
      }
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

    /// <summary>
    /// 等级
    /// </summary>
    public int playerLevel {
      get {
        return _playerLevel;
      }
      set {
        _playerLevel = value;
      }
    }

    public int playerJob {
      get {
        return _playerJob;
      }
      set {
        _playerJob = value;
      }
    }

    protected override bool writing() {
      writeLong(applyId);
      writeLong(playerId);
      writeString(playerName);
      // Level and job are held as ints but go through writeShort, so reading must use readShort at
      // the same place to keep the stream aligned.
      writeShort(playerLevel);
      writeShort(playerJob);
      return true;
    }

    protected override bool reading() {
      applyId = readLong();
      playerId = readLong();
      playerName = readString();
      playerLevel = readShort();
      playerJob = readShort();
      return true;
    }
  }
}

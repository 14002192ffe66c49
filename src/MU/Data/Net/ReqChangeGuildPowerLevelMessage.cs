/*
 * Request to set a member's guild power level, naming the player by id and giving the new level as
 * a byte, under message id 730111.
 */
namespace MU.Data.Net {
  /// <summary>
  /// 会长任免
  /// </summary>
  public class ReqChangeGuildPowerLevelMessage : Message {
    private long _playerId;
    private byte _newPowerLevel;

    public ReqChangeGuildPowerLevelMessage() {
    }

    public long playerId {
      get {
        return _playerId;
      }
      set {
        _playerId = value;
      }
    }

    public byte newPowerLevel {
      get {
        return _newPowerLevel;
      }
      set {
        _newPowerLevel = value;
      }
    }

    protected override bool writing() {
      // The player id comes first and the level second, and reading follows the same order, so the
      // two fields cannot be swapped on one side only.
      writeLong(playerId);
      writeByte(newPowerLevel);
      return true;
    }

    public override int getId() {
      return 730111;
    }

    public string getQueue() {
      return null;
    }

    public string getServer() {
      return null;
    }

    protected override bool reading() {
      playerId = readLong();
      newPowerLevel = readByte();
      return true;
    }
  }
}

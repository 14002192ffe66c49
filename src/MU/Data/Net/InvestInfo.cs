/*
 * Describes one investment tier with a level, a reward value and a one-byte status, serialized as
 * a nested bean inside ResInvestMessage and ResGetInvestRewardMessage.
 */
namespace MU.Data.Net
{
public class InvestInfo : Bean
{
    private int _level;
    private int _reward;
    private byte _status;
    public InvestInfo()
    {
    }
    public int level
    {
        get {return _level;}
        set {_level = value;}
    }

    public int reward
    {
        get {return _reward;}
        set {_reward = value;}
    }

    public byte status
    {
        get {return _status;}
        set {_status = value;}
    }

    /// <summary>
    /// Two ints then one byte; reading must use the same widths, because reading status with
    /// readInt would shift every later field.
    /// </summary>
    protected override bool writing()
    {
        writeInt(this.level);
        writeInt(this.reward);
        writeByte(this.status);
        return true;
    }
    protected override bool reading()
    {
        this.level = readInt();
        this.reward = readInt();
        this.status = readByte();
        return true;
    }
}
}

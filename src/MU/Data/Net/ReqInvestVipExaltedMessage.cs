/*
 * Sends one byte, investType, under the id from getId, written with writeByte and read with
 * readByte, the same width ResInvestVipExaltedMessage uses for its own leading investType.
 */
namespace MU.Data.Net
{
/**请求投资Vip尊享信息 */
public class ReqInvestVipExaltedMessage : Message
{
    private byte _investType;
    public ReqInvestVipExaltedMessage()
    {
    }
    public byte investType
    {
        get {return _investType;}
        set {_investType = value;}
    }

    protected override bool writing()
    {
        writeByte(this.investType);
        return true;
    }
    public override int getId()
    {
        return 739207;
    }
    public string getQueue()
    {
        return null;
    }
    public string getServer()
    {
        return null;
    }
    protected override bool reading()
    {
        this.investType = readByte();
        return true;
    }
}
}

/*
 * Sends one int, investNum, under the id from getId; ResInvestMessage also begins its payload with
 * an int of that name, followed by the list of InvestInfo tiers.
 */
namespace MU.Data.Net
{
/**投资面板请求 */
public class ReqInvestMessage : Message
{
    private int _investNum;
    public ReqInvestMessage()
    {
    }
    public int investNum
    {
        get {return _investNum;}
        set {_investNum = value;}
    }

    protected override bool writing()
    {
        writeInt(this.investNum);
        return true;
    }
    public override int getId()
    {
        return 739201;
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
        this.investNum = readInt();
        return true;
    }
}
}

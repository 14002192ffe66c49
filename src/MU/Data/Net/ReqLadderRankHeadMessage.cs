/*
 * Has no payload: writing and reading return true at once, so only the getId value goes out;
 * ResLadderRankHeadMessage carries season, rank and ladderPoint.
 */
namespace MU.Data.Net
{
/**请求天梯排行头部信息 */
public class ReqLadderRankHeadMessage : Message
{
    public ReqLadderRankHeadMessage()
    {
    }
    protected override bool writing()
    {
        return true;
    }
    public override int getId()
    {
        return 800004;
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
        return true;
    }
}
}

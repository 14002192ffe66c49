/*
 * Fieldless message; both serialization methods return true without stream access, while
 * ResLoadLadderTaskMessage holds the task list and point.
 */
namespace MU.Data.Net
{
/**领取天梯赛任务 */
public class ReqLoadLadderTaskMessage : Message
{
    public ReqLoadLadderTaskMessage()
    {
    }
    protected override bool writing()
    {
        return true;
    }
    public override int getId()
    {
        return 800001;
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

/*
 * Has no payload and declares no data fields; both serialization methods return true immediately,
 * so only the getId value is carried.
 */
namespace MU.Data.Net
{
/**投资试炼信息 */
public class ResInvestExperienceMessage : Message
{
    public ResInvestExperienceMessage()
    {
    }
    protected override bool writing()
    {
        return true;
    }
    public override int getId()
    {
        return 739222;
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

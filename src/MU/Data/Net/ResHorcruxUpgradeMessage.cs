/*
 * Carries one HorcruxBean, written with writeBean and read with readBean<HorcruxBean>, so the
 * layout of the payload is set entirely by that bean's own writing and reading.
 */
namespace MU.Data.Net
{
    
/**非碎片升级 */
public class ResHorcruxUpgradeMessage : Message
{
    private HorcruxBean _horcrux;

    public ResHorcruxUpgradeMessage()
    {
    }

    public HorcruxBean horcrux
    {
        get {return _horcrux;}
        set {_horcrux = value;}
    }

    protected override bool writing()
    {
        writeBean(this.horcrux);
        return true;
    }
    public override int getId()
    {
        return 127203;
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
        this.horcrux = this.readBean<HorcruxBean>();
        return true;
    }
}
}

/*
 * Sends one long, npcId, under the id from getId; it is written with writeLong and read with
 * readLong, so it must not be handled as an int.
 */
namespace MU.Data.Net
{
public class ReqLostTowerGatherMessage : Message
{
    private long _npcId;
    public ReqLostTowerGatherMessage()
    {
    }
    public long npcId
    {
        get {return _npcId;}
        set {_npcId = value;}
    }

    protected override bool writing()
    {
        writeLong(this.npcId);
        return true;
    }
    public override int getId()
    {
        return 128001;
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
        this.npcId = readLong();
        return true;
    }
}
}

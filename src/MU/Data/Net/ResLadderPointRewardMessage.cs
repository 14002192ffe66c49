/*
 * Returns a list of ints: writing sends the count via writeShort and then each int, and reading
 * reads that count and appends that many ints to receivedAwards.
 */
using System;
using System.Collections.Generic;
namespace MU.Data.Net
{
/**已领取的积分奖励 */
public class ResLadderPointRewardMessage : Message
{
    private List<int> _receivedAwards = new List<int>();
    public ResLadderPointRewardMessage()
    {
    }
    public List<int> receivedAwards
    {
        get {return _receivedAwards;}
        set {_receivedAwards = value;}
    }

    protected override bool writing()
    {
        writeShort(this.receivedAwards.Count);
        for(int i4 = 0;i4 < this.receivedAwards.Count; i4 ++)
        {
        writeInt(this.receivedAwards[i4]);
        }
        return true;
    }
    public override int getId()
    {
        return 810011;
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
        int length4 = readShort();
        for(int i4 = 0;i4 < length4; i4 += 1)
        {
        // Plain ints, not beans, so each entry is read with readInt; a count of 0 leaves a new
        // instance's list empty.
        this.receivedAwards.Add(readInt());
        }
        return true;
    }
}
}

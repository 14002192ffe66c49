/*
 * Returns a page of ranking rows: an int index, then a short count and that many LadderRankInfo
 * beans. Reading reads index first, then the count, and appends each row to ranks.
 */
using System;
using System.Collections.Generic;
namespace MU.Data.Net
{
/**返回赛季天梯排行 */
public class ResLadderRankMessage : Message
{
    private int _index;
    private List<LadderRankInfo> _ranks = new List<LadderRankInfo>();
    public ResLadderRankMessage()
    {
    }
    public int index
    {
        get {return _index;}
        set {_index = value;}
    }

    public List<LadderRankInfo> ranks
    {
        get {return _ranks;}
        set {_ranks = value;}
    }

    protected override bool writing()
    {
        writeInt(this.index);
        writeShort(this.ranks.Count);
        for(int i4 = 0;i4 < this.ranks.Count; i4 ++)
        {
        writeBean(this.ranks[i4]);
        }
        return true;
    }
    public override int getId()
    {
        return 810003;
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
        this.index = readInt();
        // With index 1 and a count of 10, the loop reads ten LadderRankInfo beans and adds them to
        // ranks in wire order.
        int length8 = readShort();
        for(int i8 = 0;i8 < length8; i8 += 1)
        {
        this.ranks.Add(this.readBean<LadderRankInfo>());
        }
        return true;
    }
}
}

/*
 * Encodes a skill use against several targets: an action-id byte, skill model id and angle as
 * ints, then a short count followed by one long per target id. writing takes the count from
 * fightTargets, so the prefix always matches the ids that follow. reading uses that prefix to know
 * how many longs to take.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
namespace MU.Data.Net
{
public class ReqPurificationMessage : Message {
    private byte _actionId;
    private int _skillModelId;
    private int _angle;
    private List<long> _fightTargets = new List<long>();
    public ReqPurificationMessage()
    {
    }

    public byte actionId
    {
        set { _actionId = value; }
        get { return _actionId; }
    }

    public int skillModelId
    {
        set { _skillModelId = value; }
        get { return _skillModelId; }
    }

    public int angle
    {
        set { _angle = value; }
        get { return _angle; }
    }

    public List<long> fightTargets
    {
        set { _fightTargets = value; }
        get { return _fightTargets; }
    }

    protected override bool writing()
    {
        writeByte(actionId);
        writeInt(skillModelId);
        writeInt(angle);
        // fightTargets must not be null here, because its Count is read. With targets 7 and 9,
        // this writes 2, then 7, then 9.
        writeShort(fightTargets.Count);
        for ( int i = 0; i < fightTargets.Count; i++)
        {
        	writeLong(fightTargets[i]);
        }
        return true;
    }

    public override int getId()
    {
    	return 502203;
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
        actionId = readByte();
        skillModelId = readInt();
        angle = readInt();
        var fightTargets_ = readShort();
        for (int i = 0; i < fightTargets_; i++)
        {
            // Ids are appended to the list already held. A new instance starts with an empty list,
            // so it ends with exactly the decoded ids, and a count of zero leaves it empty.
            fightTargets.Add(readLong());
        }
        return true;
    }
}
}

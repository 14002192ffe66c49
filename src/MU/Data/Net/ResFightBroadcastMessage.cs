/*
 * Carries action id and continuation bytes, a person id, fight direction and skill model id, then
 * a short count followed by that many FightBroadInfo records, each a target id and a die byte.
 * writing takes the count from targets, so it always matches the records sent. reading rebuilds
 * each record with readBean<FightBroadInfo>, in the order received.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
namespace MU.Data.Net
{
public class ResFightBroadcastMessage : Message {
    private byte _actionId;
    private byte _continuation;
    private long _personId;
    private int _fightDirection;
    private int _skillModelId;
    private List<FightBroadInfo> _targets = new List<FightBroadInfo>();
    public ResFightBroadcastMessage()
    {
    }

    public byte actionId
    {
        set { _actionId = value; }
        get { return _actionId; }
    }

    public byte continuation
    {
        set { _continuation = value; }
        get { return _continuation; }
    }

    public long personId
    {
        set { _personId = value; }
        get { return _personId; }
    }

    public int fightDirection
    {
        set { _fightDirection = value; }
        get { return _fightDirection; }
    }

    public int skillModelId
    {
        set { _skillModelId = value; }
        get { return _skillModelId; }
    }

    public List<FightBroadInfo> targets
    {
        set { _targets = value; }
        get { return _targets; }
    }

    protected override bool writing()
    {
        writeByte(actionId);
        writeByte(continuation);
        writeLong(personId);
        writeInt(fightDirection);
        writeInt(skillModelId);
        // With three targets this writes 3 and then three id-and-die pairs. targets must not be
        // null, because its Count is read.
        writeShort(targets.Count);
        for ( int i = 0; i < targets.Count; i++)
        {
        	writeBean(targets[i]);
        }
        return true;
    }

    public override int getId()
    {
    	return 102101;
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
        continuation = readByte();
        personId = readLong();
        fightDirection = readInt();
        skillModelId = readInt();
        var targets_ = readShort();
        for (int i = 0; i < targets_; i++)
        {
            // Records are appended to targets, which starts empty on a new instance; a count of
            // zero leaves it empty.
            targets.Add(this.readBean<FightBroadInfo>());
        }
        return true;
    }
}
}

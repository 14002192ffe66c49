/*
 * Carries three leading bytes (motion, action id, continuation), a long player id, skill id and
 * direction as ints, then a short count and that many Position records. writing mirrors this
 * layout and takes the count from targetPos. Each record is encoded by writeBean and rebuilt by
 * readBean<Position>, so the nested layout belongs to Position, not to this class.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
namespace MU.Data.Net
{
public class ResAttackNullMessage : Message {
    private byte _motion;
    private byte _actionId;
    private byte _continuation;
    private long _playerId;
    private int _skillId;
    private int _direction;
    private List<Position> _targetPos = new List<Position>();
    public ResAttackNullMessage()
    {
    }

    public byte motion
    {
        set { _motion = value; }
        get { return _motion; }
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

    public long playerId
    {
        set { _playerId = value; }
        get { return _playerId; }
    }

    public int skillId
    {
        set { _skillId = value; }
        get { return _skillId; }
    }

    public int direction
    {
        set { _direction = value; }
        get { return _direction; }
    }

    public List<Position> targetPos
    {
        set { _targetPos = value; }
        get { return _targetPos; }
    }

    protected override bool writing()
    {
        writeByte(motion);
        writeByte(actionId);
        writeByte(continuation);
        writeLong(playerId);
        writeInt(skillId);
        writeInt(direction);
        // The prefix counts records, not bytes: with two positions it is 2, and each position is
        // then written whole by writeBean. targetPos must not be null, since its Count is read.
        writeShort(targetPos.Count);
        for ( int i = 0; i < targetPos.Count; i++)
        {
        	writeBean(targetPos[i]);
        }
        return true;
    }

    public override int getId()
    {
    	return 630301;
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
        motion = readByte();
        actionId = readByte();
        continuation = readByte();
        playerId = readLong();
        skillId = readInt();
        direction = readInt();
        var targetPos_ = readShort();
        for (int i = 0; i < targetPos_; i++)
        {
            // Records are appended to targetPos, which starts empty on a new instance; a count of
            // zero or less adds none.
            targetPos.Add(this.readBean<Position>());
        }
        return true;
    }
}
}

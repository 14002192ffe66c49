/*
 * Carries action id and continuation bytes, fight direction and skill model id as ints, then a
 * short count and that many AttackInfo records. writing derives the count from states, so the
 * prefix always matches the records that follow. reading uses the count to rebuild each record
 * through readBean<AttackInfo>, whose field layout belongs to that class.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
namespace MU.Data.Net
{
public class ResAttackResultByOneselfMessage : Message {
    private byte _actionId;
    private byte _continuation;
    private int _fightDirection;
    private int _skillModelId;
    private List<AttackInfo> _states = new List<AttackInfo>();
    public ResAttackResultByOneselfMessage()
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

    public List<AttackInfo> states
    {
        set { _states = value; }
        get { return _states; }
    }

    protected override bool writing()
    {
        writeByte(actionId);
        writeByte(continuation);
        writeInt(fightDirection);
        writeInt(skillModelId);
        // states must not be null when writing, because its Count is read. The count goes first so
        // the reader knows how many records to expect.
        writeShort(states.Count);
        for ( int i = 0; i < states.Count; i++)
        {
        	writeBean(states[i]);
        }
        return true;
    }

    public override int getId()
    {
    	return 102104;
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
        fightDirection = readInt();
        skillModelId = readInt();
        var states_ = readShort();
        for (int i = 0; i < states_; i++)
        {
            // Records are appended to states; a new instance starts with an empty list, so it ends
            // with exactly the decoded records.
            states.Add(this.readBean<AttackInfo>());
        }
        return true;
    }
}
}

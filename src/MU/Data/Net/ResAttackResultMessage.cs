/*
 * Carries an action-id byte followed by a single AttackResultInfo record, nested with writeBean
 * and rebuilt with readBean<AttackResultInfo>, so its layout is defined by that class. There is no
 * count prefix here; exactly one record always follows the byte.
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
public class ResAttackResultMessage : Message {
    private byte _actionId;
    private AttackResultInfo _state;
    public ResAttackResultMessage()
    {
    }

    public byte actionId
    {
        set { _actionId = value; }
        get { return _actionId; }
    }

    public AttackResultInfo state
    {
        set { _state = value; }
        get { return _state; }
    }

    protected override bool writing()
    {
        writeByte(actionId);
        writeBean(state);
        return true;
    }

    public override int getId()
    {
    	return 102102;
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
        state = this.readBean<AttackResultInfo>();
        return true;
    }
}
}

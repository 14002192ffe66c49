/*
 * Carries a person id, a buff id and a short-prefixed list of BuffAttackInfo records, each pairing
 * a target id with a damage value. writing takes the count from infos and nests each record with
 * writeBean. reading appends that many records, decoded with readBean<BuffAttackInfo>, to a list
 * that starts empty. Two records give a count of 2 followed by two id-and-damage pairs.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
namespace MU.Data.Net
{
public class ResChangeHpByBuffMessage : Message {
    private long _personId;
    private int _buffId;
    private List<BuffAttackInfo> _infos = new List<BuffAttackInfo>();
    public ResChangeHpByBuffMessage()
    {
    }

    public long personId
    {
        set { _personId = value; }
        get { return _personId; }
    }

    public int buffId
    {
        set { _buffId = value; }
        get { return _buffId; }
    }

    public List<BuffAttackInfo> infos
    {
        set { _infos = value; }
        get { return _infos; }
    }

    protected override bool writing()
    {
        writeLong(personId);
        writeInt(buffId);
        writeShort(infos.Count);
        for ( int i = 0; i < infos.Count; i++)
        {
        	writeBean(infos[i]);
        }
        return true;
    }

    public override int getId()
    {
    	return 102108;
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
        personId = readLong();
        buffId = readInt();
        var infos_ = readShort();
        for (int i = 0; i < infos_; i++)
        {
            infos.Add(this.readBean<BuffAttackInfo>());
        }
        return true;
    }
}
}

/*
 * Carries a list of int grid values behind a short count prefix. writing sends grids.Count and
 * then each value; reading takes the count and appends that many ints to the list, which starts
 * empty. For grids 4 and 5 the body is 2, 4, 5, and an empty list sends only the count 0.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
namespace MU.Data.Net
{
public class ResAttackRangeMessage : Message {
    private List<int> _grids = new List<int>();
    public ResAttackRangeMessage()
    {
    }

    public List<int> grids
    {
        set { _grids = value; }
        get { return _grids; }
    }

    protected override bool writing()
    {
        writeShort(grids.Count);
        for ( int i = 0; i < grids.Count; i++)
        {
        	writeInt(grids[i]);
        }
        return true;
    }

    public override int getId()
    {
    	return 102103;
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
        var grids_ = readShort();
        for (int i = 0; i < grids_; i++)
        {
            grids.Add(readInt());
        }
        return true;
    }
}
}

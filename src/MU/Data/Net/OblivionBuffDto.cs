/*
 * Carries one buff entry as a Bean that other data can embed: coordinates, an id, an NPC id, a
 * total, a list of player ids and an end time. writing() and reading() walk the fields in one
 * shared order, and that order, not the order of the field declarations, is the wire layout, so
 * the two methods must always change together.
 */
namespace MU.Data.Net
{
using System;
using System.Collections.Generic;
using MU.Data.Net;

/**
 *
 * @Generate By Auto Generate Tools
 * @Version 0.1
 * 遗忘buff数据
 */
public class OblivionBuffDto : Bean
{
    private int _x;
    private int _y;
    private long _id;
    private int _npcId;
    private int _total;
    private long _endTime;
    /// <summary>
    /// Starts as an empty list rather than null, so writing() can take Count and reading() can Add
    /// on a fresh instance.
    /// </summary>
    private List<long> _playerIds = new List<long>();


    public OblivionBuffDto()
    {
    }

    public int x {
        set { _x = value; }
        get { return _x; }
    }

    public int y {
        set { _y = value; }
        get { return _y; }
    }

    public long id {
        set { _id = value; }
        get { return _id; }
    }

    public int npcId {
        set { _npcId = value; }
        get { return _npcId; }
    }

    public int total {
        set { _total = value; }
        get { return _total; }
    }

    public List<long> playerIds {
        set { _playerIds = value; }
        get { return _playerIds; }
    }

    public long endTime {
        set { _endTime = value; }
        get { return _endTime; }
    }

    protected override bool writing()
    {
        writeInt(x);
        writeInt(y);
        writeLong(id);
        writeInt(npcId);
        writeInt(total);
        // The list goes out as a count followed by its ids. With two ids the stream holds the
        // count 2, then two longs, and endTime comes after the last id.
        writeShort(playerIds.Count);
        for (int i = 0; i < playerIds.Count; i++) {
            writeLong(playerIds[i]);
        }
        writeLong(endTime);
        return true;
    }


    protected override bool reading()
    {
            x = readInt();
            y = readInt();
            id = readLong();
            npcId = readInt();
            total = readInt();
            // The count is read once into the loop bound. Each decoded id is appended to whatever
            // the list already holds.
            for (int playerIdsLen = readShort(), i = 0; i < playerIdsLen; i++) {
                playerIds.Add(readLong());
            }
            endTime = readLong();
        return true;
    }
}

}

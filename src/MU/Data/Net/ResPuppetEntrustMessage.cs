/*
 * Response message with id 122401 that carries a long id, a name string, and three ints: level,
 * job and newTitleId. Both serialization methods use this order as the wire layout.
 */
namespace MU.Data.Net
{
using System;
using MU.Data.Net;

/**
 *
 * @Generate By Auto Generate Tools
 * @Version 0.1
 * 被其他人领养成功信息
 */
public class ResPuppetEntrustMessage : Message
{
    private long _id;
    private string _name;
    private int _level;
    /// <summary>
    /// job is carried as a plain int here, with no byte or string encoding.
    /// </summary>
    private int _job;
    private int _newTitleId;


    public ResPuppetEntrustMessage()
    {
    }

    public long id {
        set { _id = value; }
        get { return _id; }
    }

    public string name {
        set { _name = value; }
        get { return _name; }
    }

    public int level {
        set { _level = value; }
        get { return _level; }
    }

    public int job {
        set { _job = value; }
        get { return _job; }
    }

    public int newTitleId {
        set { _newTitleId = value; }
        get { return _newTitleId; }
    }

    protected override bool writing()
    {
        writeLong(id);
        writeString(name);
        // The three ints follow the name in the order level, job, newTitleId. Any reordering here
        // must be matched in reading(), because the decoder cannot tell these ints apart.
        writeInt(level);
        writeInt(job);
        writeInt(newTitleId);
        return true;
    }

    public override int getId()
    {
        return 122401;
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
            id = readLong();
            name = readString();
            level = readInt();
            job = readInt();
            newTitleId = readInt();
        return true;
    }
}

}

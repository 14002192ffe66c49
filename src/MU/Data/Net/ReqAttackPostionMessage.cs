/*
 * Encodes a skill aimed at a map point instead of a target id: skill model id, x, y and angle, all
 * ints, written and read in that order. Because all four fields share a type, reordering them in
 * only one method would still decode without error but would silently swap values, for example x
 * and y.
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
public class ReqAttackPostionMessage : Message {
    private int _skillModelId;
    private int _x;
    private int _y;
    private int _angle;
    public ReqAttackPostionMessage()
    {
    }

    public int skillModelId
    {
        set { _skillModelId = value; }
        get { return _skillModelId; }
    }

    public int x
    {
        set { _x = value; }
        get { return _x; }
    }

    public int y
    {
        set { _y = value; }
        get { return _y; }
    }

    public int angle
    {
        set { _angle = value; }
        get { return _angle; }
    }

    protected override bool writing()
    {
        writeInt(skillModelId);
        writeInt(x);
        writeInt(y);
        writeInt(angle);
        return true;
    }

    public override int getId()
    {
    	return 502202;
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
        skillModelId = readInt();
        x = readInt();
        y = readInt();
        angle = readInt();
        return true;
    }
}
}

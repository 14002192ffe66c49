/*
 * Returns a list of LadderTask beans followed by an int point. Unlike the other list messages
 * here, the count and tasks go first and point last, even though point is declared first, so
 * declaration order is not wire order.
 */
using System;
using System.Collections.Generic;
namespace MU.Data.Net
{
/**天梯赛任务列表 */
public class ResLoadLadderTaskMessage : Message
{
    private int _point;
    private List<LadderTask> _tasks = new List<LadderTask>();
    public ResLoadLadderTaskMessage()
    {
    }
    public List<LadderTask> tasks
    {
        get {return _tasks;}
        set {_tasks = value;}
    }

    public int point
    {
        get {return _point;}
        set {_point = value;}
    }

    protected override bool writing()
    {
        writeShort(this.tasks.Count);
        for(int i4 = 0;i4 < this.tasks.Count; i4 ++)
        {
        writeBean(this.tasks[i4]);
        }
        writeInt(this.point);
        return true;
    }
    public override int getId()
    {
        return 810001;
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
        int length4 = readShort();
        for(int i4 = 0;i4 < length4; i4 += 1)
        {
        this.tasks.Add(this.readBean<LadderTask>());
        }
        // point must be read after the loop; reading it before would take task data as the point.
        this.point = readInt();
        return true;
    }
}
}

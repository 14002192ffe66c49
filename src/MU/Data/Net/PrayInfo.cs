/*
 * Holds gold and experience prayer figures as a Bean: for each of the two, an amount, a cost and
 * the remaining times, plus a gold cooldown. Both methods handle the seven fields in one shared
 * order, which is the wire layout. The cooldown comes last even though it concerns gold.
 */
namespace MU.Data.Net
{
using System;
using MU.Data.Net;

/**
 *
 * @Generate By Auto Generate Tools
 * @Version 0.1
 * 祈福信息
 */
public class PrayInfo : Bean
{
    private int _prayGold;
    private int _prayGoldCost;
    private int _prayGoldRemainTimes;
    private long _prayExp;
    private int _prayExpCost;
    private int _prayExpRemainTimes;
    private int _prayGoldCd;


    public PrayInfo()
    {
    }

    public int prayGold {
        set { _prayGold = value; }
        get { return _prayGold; }
    }

    public int prayGoldCost {
        set { _prayGoldCost = value; }
        get { return _prayGoldCost; }
    }

    public int prayGoldRemainTimes {
        set { _prayGoldRemainTimes = value; }
        get { return _prayGoldRemainTimes; }
    }

    public long prayExp {
        set { _prayExp = value; }
        get { return _prayExp; }
    }

    public int prayExpCost {
        set { _prayExpCost = value; }
        get { return _prayExpCost; }
    }

    public int prayExpRemainTimes {
        set { _prayExpRemainTimes = value; }
        get { return _prayExpRemainTimes; }
    }

    public int prayGoldCd {
        set { _prayGoldCd = value; }
        get { return _prayGoldCd; }
    }

    protected override bool writing()
    {
        writeInt(prayGold);
        writeInt(prayGoldCost);
        writeInt(prayGoldRemainTimes);
        // prayExp is the only long in this bean; every other field goes through writeInt, so
        // reading() must use readLong at this same position.
        writeLong(prayExp);
        writeInt(prayExpCost);
        writeInt(prayExpRemainTimes);
        writeInt(prayGoldCd);
        return true;
    }


    protected override bool reading()
    {
            // Reads must follow writing() exactly. Swapping two int reads would still parse, but
            // it would put the values into the wrong fields.
            prayGold = readInt();
            prayGoldCost = readInt();
            prayGoldRemainTimes = readInt();
            prayExp = readLong();
            prayExpCost = readInt();
            prayExpRemainTimes = readInt();
            prayGoldCd = readInt();
        return true;
    }
}

}

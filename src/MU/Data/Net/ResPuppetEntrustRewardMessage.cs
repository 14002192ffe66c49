/*
 * Response message with id 122403 that carries a list of int rewards, three lists of beans and a
 * byte flag. On the wire come the four count-prefixed lists in the order rewards, pofits,
 * specialProfits, profitCounts, followed by isOpenPanel. The flag is therefore last on the wire
 * even though its field is declared first.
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
 * 托管领取奖励
 */
public class ResPuppetEntrustRewardMessage : Message
{
    private byte _isOpenPanel;
    /// <summary>
    /// All four lists start empty, so writing() can take Count and reading() can append without
    /// null checks.
    /// </summary>
    private List<int> _rewards = new List<int>();
    private List<PuppetProfit> _pofits = new List<PuppetProfit>();
    private List<PuppetSpecialProfit> _specialProfits = new List<PuppetSpecialProfit>();
    private List<PuppetSpecialProfitCount> _profitCounts = new List<PuppetSpecialProfitCount>();


    public ResPuppetEntrustRewardMessage()
    {
    }

    public List<int> rewards {
        set { _rewards = value; }
        get { return _rewards; }
    }

    public List<PuppetProfit> pofits {
        set { _pofits = value; }
        get { return _pofits; }
    }

    public List<PuppetSpecialProfit> specialProfits {
        set { _specialProfits = value; }
        get { return _specialProfits; }
    }

    public List<PuppetSpecialProfitCount> profitCounts {
        set { _profitCounts = value; }
        get { return _profitCounts; }
    }

    public byte isOpenPanel {
        set { _isOpenPanel = value; }
        get { return _isOpenPanel; }
    }

    protected override bool writing()
    {
        // Each list is written as a count followed by its items. With rewards [5, 9] and the other
        // three lists empty, the stream holds the count 2, the ints 5 and 9, three zero counts,
        // and then isOpenPanel.
        writeShort(rewards.Count);
        for (int i = 0; i < rewards.Count; i++) {
            writeInt(rewards[i]);
        }
        writeShort(pofits.Count);
        for (int i = 0; i < pofits.Count; i++) {
            writeBean(pofits[i]);
        }
        writeShort(specialProfits.Count);
        for (int i = 0; i < specialProfits.Count; i++) {
            writeBean(specialProfits[i]);
        }
        writeShort(profitCounts.Count);
        for (int i = 0; i < profitCounts.Count; i++) {
            writeBean(profitCounts[i]);
        }
        writeByte(isOpenPanel);
        return true;
    }

    public override int getId()
    {
        return 122403;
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
            // Each loop reads its own count before its items, so the four lists must be decoded in
            // the same order they were written. Decoded items are appended to any that the lists
            // already hold.
            for (int rewardsLen = readShort(), i = 0; i < rewardsLen; i++) {
                rewards.Add(readInt());
            }
            for (int pofitsLen = readShort(), i = 0; i < pofitsLen; i++) {
                pofits.Add(this.readBean< PuppetProfit>());
            }
            for (int specialProfitsLen = readShort(), i = 0; i < specialProfitsLen; i++) {
                specialProfits.Add(this.readBean< PuppetSpecialProfit>());
            }
            for (int profitCountsLen = readShort(), i = 0; i < profitCountsLen; i++) {
                profitCounts.Add(this.readBean< PuppetSpecialProfitCount>());
            }
            // isOpenPanel can only be read after all four lists are consumed, because it comes
            // last on the wire.
            isOpenPanel = readByte();
        return true;
    }
}

}

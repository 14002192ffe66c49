/*
 * Response message with id 701100 that reports an offline hook session as one flat record. It
 * holds map and position flags, time figures, experience, money and consume totals, level and
 * magic-book progress, several text fields, a kill type, seek experience, and a list of
 * OfflineHookReviveInfo beans. writing() and reading() cover the same 26 items in the same order:
 * sixteen numeric fields, then seven strings, then killType, seekExp and the bean list. Any new
 * field has to go at the same point in both methods.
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
 * 离线挂机
 */
public class ResOfflineLurceMessage : Message
{
    private int _mapId;
    private byte _defined;
    private byte _definedPos;
    /// <summary>
    /// activeTime and usableTime are ints here, while ResHookPositionMessage carries fields with
    /// the same names as longs and in the opposite order.
    /// </summary>
    private int _activeTime;
    private int _usableTime;
    private byte _lurce;
    private int _useTime;
    private long _exp;
    private long _money;
    private long _consume;
    private int _startlevel;
    private int _endLevel;
    private int _magicbookStartLevel;
    private int _magicbookEndLevel;
    private int _magicbookSwallowCount;
    private int _magicbookSwallowExp;
    /// <summary>
    /// The seven string fields have no initial value and stay null until they are assigned or read.
    /// </summary>
    private string _deadDate;
    private string _killerName;
    private string _backpackFullDate;
    private string _equips;
    private string _sellEquip;
    private string _killMonster;
    private string _openfunctionType;
    private byte _killType;
    private long _seekExp;
    /// <summary>
    /// Starts empty so that reading() can append and writing() can take Count without a null check.
    /// </summary>
    private List<OfflineHookReviveInfo> _offlineHookReviveInfoList = new List<OfflineHookReviveInfo>();


    public ResOfflineLurceMessage()
    {
    }

    public int mapId {
        set { _mapId = value; }
        get { return _mapId; }
    }

    public byte defined {
        set { _defined = value; }
        get { return _defined; }
    }

    public byte definedPos {
        set { _definedPos = value; }
        get { return _definedPos; }
    }

    public int activeTime {
        set { _activeTime = value; }
        get { return _activeTime; }
    }

    public int usableTime {
        set { _usableTime = value; }
        get { return _usableTime; }
    }

    public byte lurce {
        set { _lurce = value; }
        get { return _lurce; }
    }

    public int useTime {
        set { _useTime = value; }
        get { return _useTime; }
    }

    public long exp {
        set { _exp = value; }
        get { return _exp; }
    }

    public long money {
        set { _money = value; }
        get { return _money; }
    }

    public long consume {
        set { _consume = value; }
        get { return _consume; }
    }

    public int startlevel {
        set { _startlevel = value; }
        get { return _startlevel; }
    }

    public int endLevel {
        set { _endLevel = value; }
        get { return _endLevel; }
    }

    public int magicbookStartLevel {
        set { _magicbookStartLevel = value; }
        get { return _magicbookStartLevel; }
    }

    public int magicbookEndLevel {
        set { _magicbookEndLevel = value; }
        get { return _magicbookEndLevel; }
    }

    public int magicbookSwallowCount {
        set { _magicbookSwallowCount = value; }
        get { return _magicbookSwallowCount; }
    }

    public int magicbookSwallowExp {
        set { _magicbookSwallowExp = value; }
        get { return _magicbookSwallowExp; }
    }

    public string deadDate {
        set { _deadDate = value; }
        get { return _deadDate; }
    }

    public string killerName {
        set { _killerName = value; }
        get { return _killerName; }
    }

    public string backpackFullDate {
        set { _backpackFullDate = value; }
        get { return _backpackFullDate; }
    }

    public string equips {
        set { _equips = value; }
        get { return _equips; }
    }

    public string sellEquip {
        set { _sellEquip = value; }
        get { return _sellEquip; }
    }

    public string killMonster {
        set { _killMonster = value; }
        get { return _killMonster; }
    }

    public string openfunctionType {
        set { _openfunctionType = value; }
        get { return _openfunctionType; }
    }

    public byte killType {
        set { _killType = value; }
        get { return _killType; }
    }

    public long seekExp {
        set { _seekExp = value; }
        get { return _seekExp; }
    }

    public List<OfflineHookReviveInfo> offlineHookReviveInfoList {
        set { _offlineHookReviveInfoList = value; }
        get { return _offlineHookReviveInfoList; }
    }

    protected override bool writing()
    {
        writeInt(mapId);
        writeByte(defined);
        writeByte(definedPos);
        // activeTime is written before usableTime, and reading() mirrors that order. Swapping them
        // on only one side would silently exchange the two values.
        writeInt(activeTime);
        writeInt(usableTime);
        writeByte(lurce);
        writeInt(useTime);
        writeLong(exp);
        writeLong(money);
        writeLong(consume);
        writeInt(startlevel);
        writeInt(endLevel);
        writeInt(magicbookStartLevel);
        writeInt(magicbookEndLevel);
        writeInt(magicbookSwallowCount);
        writeInt(magicbookSwallowExp);
        // The strings follow a fixed sequence from deadDate to openfunctionType, and reading()
        // takes them in the same sequence. Inserting a string here means inserting it at the same
        // point there.
        writeString(deadDate);
        writeString(killerName);
        writeString(backpackFullDate);
        writeString(equips);
        writeString(sellEquip);
        writeString(killMonster);
        writeString(openfunctionType);
        writeByte(killType);
        writeLong(seekExp);
        // Each revive entry is written as a nested bean after a count. For two entries, the stream
        // holds the count 2, then the consumeDiamond and diamondType of the first entry, then
        // those of the second.
        writeShort(offlineHookReviveInfoList.Count);
        for (int i = 0; i < offlineHookReviveInfoList.Count; i++) {
            writeBean(offlineHookReviveInfoList[i]);
        }
        return true;
    }

    public override int getId()
    {
        return 701100;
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
            mapId = readInt();
            defined = readByte();
            definedPos = readByte();
            activeTime = readInt();
            usableTime = readInt();
            lurce = readByte();
            useTime = readInt();
            exp = readLong();
            money = readLong();
            consume = readLong();
            startlevel = readInt();
            endLevel = readInt();
            magicbookStartLevel = readInt();
            magicbookEndLevel = readInt();
            magicbookSwallowCount = readInt();
            magicbookSwallowExp = readInt();
            deadDate = readString();
            killerName = readString();
            backpackFullDate = readString();
            equips = readString();
            sellEquip = readString();
            killMonster = readString();
            openfunctionType = readString();
            killType = readByte();
            seekExp = readLong();
            // readBean builds each OfflineHookReviveInfo from the stream. The entries are appended
            // to the existing list, so a fresh instance ends with exactly the count read.
            for (int offlineHookReviveInfoListLen = readShort(), i = 0; i < offlineHookReviveInfoListLen; i++) {
                offlineHookReviveInfoList.Add(this.readBean< OfflineHookReviveInfo>());
            }
        return true;
    }
}

}

/*
 * Holds one equipment item's data and converts it to and from a byte stream through the writing
 * and reading overrides of Bean. Both methods handle the same fields in the same fixed order and
 * with the same widths, so the field layout exists only in these two sequences and they must
 * change together. Each list goes on the wire as a short count followed by that many elements:
 * nested EquipAttribute and GemInfo beans, or plain ints for openGrids and zhulingSp.
 */
using System.Collections.Generic;

namespace MU.Data.Net{
/// <summary>
/// Every property passes straight through to its backing field with no checks. The four list fields
/// start as empty lists, so a new instance can be written or read without setting them first.
/// </summary>
public class EquipInfo : Bean{

    public EquipInfo()
	{
	}
    private long _itemId;
    public long itemId
    {
        get { return _itemId; }
        set { _itemId = value; }
    }
	
    private int _itemModelId;
    public int itemModelId
    {
        get { return _itemModelId; }
        set { _itemModelId = value; }
    }
	
    private int _itemLevel;
    public int itemLevel
    {
        get { return _itemLevel; }
        set { _itemLevel = value; }
    }
	
    private byte _addAttributLevel;
    public byte addAttributLevel
    {
        get { return _addAttributLevel; }
        set { _addAttributLevel = value; }
    }
	
    /// <summary>
    /// The setter accepts any list, including null, and writing would then throw a
    /// NullReferenceException on Count.
    /// </summary>
    private List<EquipAttribute> _itemAttributes = new List<EquipAttribute>();
    public List<EquipAttribute> itemAttributes
    {
        get { return _itemAttributes; }
        set { _itemAttributes = value; }
    }
	
    private byte _itemBind;
    public byte itemBind
    {
        get { return _itemBind; }
        set { _itemBind = value; }
    }
	
    private int _itemLostTime;
    public int itemLostTime
    {
        get { return _itemLostTime; }
        set { _itemLostTime = value; }
    }
	
    private int _fightPower;
    public int fightPower
    {
        get { return _fightPower; }
        set { _fightPower = value; }
    }
	
    /// <summary>
    /// This count is sent as its own int and is not taken from itemAttributes.Count, and nothing in
    /// this class keeps the two equal.
    /// </summary>
    private int _attributeCount;
    public int attributeCount
    {
        get { return _attributeCount; }
        set { _attributeCount = value; }
    }
	
    private int _suitId;
    public int suitId
    {
        get { return _suitId; }
        set { _suitId = value; }
    }
	
    private int _knackAdd;
    public int knackAdd
    {
        get { return _knackAdd; }
        set { _knackAdd = value; }
    }
	
    private int _knackStrengthen;
    public int knackStrengthen
    {
        get { return _knackStrengthen; }
        set { _knackStrengthen = value; }
    }
	
    /// <summary>
    /// Each entry is written and read as a nested GemInfo bean, so the bytes for one gem are
    /// whatever GemInfo itself writes.
    /// </summary>
    private List<GemInfo> _gems = new List<GemInfo>();
    public List<GemInfo> gems
    {
        get { return _gems; }
        set { _gems = value; }
    }
	
    private List<int> _openGrids = new List<int>();
    public List<int> openGrids
    {
        get { return _openGrids; }
        set { _openGrids = value; }
    }
	
    private int _refineHp;
    public int refineHp
    {
        get { return _refineHp; }
        set { _refineHp = value; }
    }
	
    private int _refineAddInjure;
    public int refineAddInjure
    {
        get { return _refineAddInjure; }
        set { _refineAddInjure = value; }
    }
	
    private int _destiny;
    public int destiny
    {
        get { return _destiny; }
        set { _destiny = value; }
    }
	
    private int _vampirePercent;
    public int vampirePercent
    {
        get { return _vampirePercent; }
        set { _vampirePercent = value; }
    }
	
    private byte _refinePerfect;
    public byte refinePerfect
    {
        get { return _refinePerfect; }
        set { _refinePerfect = value; }
    }
	
    private string _nrefineLock;
    public string nrefineLock
    {
        get { return _nrefineLock; }
        set { _nrefineLock = value; }
    }
	
    private int _nrefineKong;
    public int nrefineKong
    {
        get { return _nrefineKong; }
        set { _nrefineKong = value; }
    }
	
    private int _promoteDivine;
    public int promoteDivine
    {
        get { return _promoteDivine; }
        set { _promoteDivine = value; }
    }
	
    private int _promoteGem;
    public int promoteGem
    {
        get { return _promoteGem; }
        set { _promoteGem = value; }
    }
	
    private int _soulId;
    public int soulId
    {
        get { return _soulId; }
        set { _soulId = value; }
    }
	
    private List<int> _zhulingSp = new List<int>();
    public List<int> zhulingSp
    {
        get { return _zhulingSp; }
        set { _zhulingSp = value; }
    }
	
    private int _newSuitEpicId;
    public int newSuitEpicId
    {
        get { return _newSuitEpicId; }
        set { _newSuitEpicId = value; }
    }
	
    private int _newSuitLegenId;
    public int newSuitLegenId
    {
        get { return _newSuitLegenId; }
        set { _newSuitLegenId = value; }
    }
	
    private string _newRefineInfo;
    public string newRefineInfo
    {
        get { return _newRefineInfo; }
        set { _newRefineInfo = value; }
    }
	

	
	
	/// <summary>
	/// Moving, adding or changing the width of any write here without the same change in reading
	/// shifts every later field, and the receiver then misreads the stream.
	/// </summary>
	protected override bool writing()
	{
		writeLong(itemId);
		writeInt(itemModelId);
		writeInt(itemLevel);
		writeByte(addAttributLevel);
		// The Count is written before the elements. For example, two attributes produce a short 2
		// followed by two EquipAttribute beans, and an empty list produces only a short 0.
		writeShort(itemAttributes.Count);for(int i=0;i<itemAttributes.Count;i++){
		writeBean(itemAttributes[i]);}		writeByte(itemBind);
		writeInt(itemLostTime);
		writeInt(fightPower);
		writeInt(attributeCount);
		writeInt(suitId);
		writeInt(knackAdd);
		writeInt(knackStrengthen);
		writeShort(gems.Count);for(int i=0;i<gems.Count;i++){
		writeBean(gems[i]);}		writeShort(openGrids.Count);for(int i=0;i<openGrids.Count;i++){
		writeInt(openGrids[i]);}		writeInt(refineHp);
		writeInt(refineAddInjure);
		writeInt(destiny);
		writeInt(vampirePercent);
		writeByte(refinePerfect);
		writeString(nrefineLock);
		writeInt(nrefineKong);
		writeInt(promoteDivine);
		writeInt(promoteGem);
		writeInt(soulId);
		writeShort(zhulingSp.Count);for(int i=0;i<zhulingSp.Count;i++){
		writeInt(zhulingSp[i]);}		writeInt(newSuitEpicId);
		writeInt(newSuitLegenId);
		writeString(newRefineInfo);

		// Returns true unconditionally, because no step here reports failure.
		return true;
	}

	/// <summary>
	/// Reads fields back in exactly the order writing produced them and assigns each one through
	/// its property.
	/// </summary>
	protected override bool reading()
	{
		itemId=readLong();
		itemModelId=readInt();
		itemLevel=readInt();
		addAttributLevel=readByte();
		{	int itemAttributesLength=readShort();
		// The count read just before controls how many beans are read, and a count of 0 reads
		// nothing. Add appends to the existing list, so reading into an instance whose lists
		// already hold entries keeps the old entries ahead of the new ones.
		for(int i=0;i<itemAttributesLength;i++){
		itemAttributes.Add(this.readBean<EquipAttribute>());}}		itemBind=readByte();
		itemLostTime=readInt();
		fightPower=readInt();
		attributeCount=readInt();
		suitId=readInt();
		knackAdd=readInt();
		knackStrengthen=readInt();
		{	int gemsLength=readShort();
		for(int i=0;i<gemsLength;i++){
		// gems and openGrids follow directly one after the other, each with its own short count:
		// first the GemInfo beans, then the ints.
		gems.Add(this.readBean<GemInfo>());}}		{	int openGridsLength=readShort();
		for(int i=0;i<openGridsLength;i++){
		openGrids.Add(readInt());}}		refineHp=readInt();
		refineAddInjure=readInt();
		destiny=readInt();
		vampirePercent=readInt();
		refinePerfect=readByte();
		nrefineLock=readString();
		nrefineKong=readInt();
		promoteDivine=readInt();
		promoteGem=readInt();
		soulId=readInt();
		{	int zhulingSpLength=readShort();
		for(int i=0;i<zhulingSpLength;i++){
		// zhulingSp comes after soulId and before newSuitEpicId, and each of its elements is a
		// plain int.
		zhulingSp.Add(readInt());}}		newSuitEpicId=readInt();
		newSuitLegenId=readInt();
		// This string is the last field, matching the last write in writing.
		newRefineInfo=readString();

		return true;
	}
}
}

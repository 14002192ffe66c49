/*
 * Carries the full state of one item and converts it to and from a single protocol body through
 * the Bean writing and reading hooks. Scalar fields go out as longs, ints, bytes and strings. Each
 * of the four lists is written as a short count followed by its elements: GoodsAttribute and
 * GemInfo entries as nested beans through writeBean, the int lists as plain ints. reading walks
 * exactly the same sequence, so any change to a field's order, type or presence must be made in
 * both methods, or every later field is read from the wrong position.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net{
    public class ItemInfo : Bean {
        private long _itemId;
        private int _itemModelId;
        private long _num;
        private int _gridId;
        private byte _isBind;
        private int _intensify;
        private byte _addAttributLevel;
        /// <summary>
        /// The lists start empty rather than null because writing reads their Count and reading
        /// calls Add on them; if a setter assigns null, either method throws.
        /// </summary>
        private List<GoodsAttribute> _goodAttributes = new List<GoodsAttribute>();
        private byte _attributs;
        private int _lostTime;
        private string _parameters;
        private int _fightPower;

        private int _attributeCount;
        private int _suitId;
        private int _knackStrengthen;
        private int _knackAdd;

        private List<GemInfo> _gems = new List<GemInfo>();

        private List<int> _openGrids = new List<int>();

        private int _refineHp;
        private int _refineAddInjure;
        private int _destiny;
        private int _vampirePercent;
        private byte _refinePerfect;
        private int _promoteDivine;
        private int _promoteGem;
        private int _devoured;
        private int _strengNum;
        private int _culture;

        private int _newSuitEpicId;
        private int _newSuitLegenId;

        private string _newRefineInfo;

        private int _consumption;
        private int _consumptionRequired;
        private int _consumptionEndTime;
        private int _soulId;

        private List<int> _zhulingSp = new List<int>();

        public long itemId { get{return _itemId;} set{_itemId = value;} }
        public int itemModelId { get{return _itemModelId;} set{_itemModelId = value;} }
        public long num { get{return _num;} set{_num = value;} }
        public int gridId { get{return _gridId;} set{_gridId = value;} }
        public byte isBind { get{return _isBind;} set{_isBind = value;} }
        public int intensify { get{return _intensify;} set{_intensify = value;} }
        public byte addAttributLevel { get{return _addAttributLevel;} set{_addAttributLevel = value;} }
        public List<GoodsAttribute> goodAttributes { get{return _goodAttributes;} set{_goodAttributes = value;} }
        public byte attributs { get{return _attributs;} set{_attributs = value;} }
        public int lostTime { get{return _lostTime;} set{_lostTime = value;} }
        public string parameters { get{return _parameters;} set{_parameters = value;} }
        public int fightPower { get{return _fightPower;} set{_fightPower = value;} }

        public int attributeCount { get{return _attributeCount;} set{_attributeCount = value;} }
        public int suitId { get{return _suitId;} set{_suitId = value;} }
        public int knackStrengthen { get{return _knackStrengthen;} set{_knackStrengthen = value;} }
        public int knackAdd { get{return _knackAdd;} set{_knackAdd = value;} }

        public List<GemInfo> gems { get{return _gems;} set{_gems = value;} }

        public List<int> openGrids { get{return _openGrids;} set{_openGrids = value;} }

        public int refineHp { get{return _refineHp;} set{_refineHp = value;} }
        public int refineAddInjure { get{return _refineAddInjure;} set{_refineAddInjure = value;} }
        public int destiny { get{return _destiny;} set{_destiny = value;} }
        public int vampirePercent { get{return _vampirePercent;} set{_vampirePercent = value;} }
        public byte refinePerfect { get{return _refinePerfect;} set{_refinePerfect = value;} }
        public int promoteDivine { get{return _promoteDivine;} set{_promoteDivine = value;} }
        public int promoteGem { get{return _promoteGem;} set{_promoteGem = value;} }
        public int devoured { get{return _devoured;} set{_devoured = value;} }
        public int strengNum { get{return _strengNum;} set{_strengNum = value;} }

        public int culture { get{return _culture;} set{_culture = value;} }

        public int newSuitEpicId { get{return _newSuitEpicId;} set{_newSuitEpicId = value;} }
        public int newSuitLegenId { get{return _newSuitLegenId;} set{_newSuitLegenId = value;} }
        public string newRefineInfo { get{return _newRefineInfo;} set{_newRefineInfo = value;} }

        public int consumption { get{return _consumption;} set{_consumption = value;} }
        public int consumptionRequired { get{return _consumptionRequired;} set{_consumptionRequired = value;} }
        public int consumptionEndTime { get{return _consumptionEndTime;} set{_consumptionEndTime = value;} }

        public int soulId { get{return _soulId;} set{_soulId = value;} }

        public List<int> zhulingSp { get{return _zhulingSp;} set{_zhulingSp = value;} }

        // 写协议体
        protected override bool writing() {
            // itemId and num are the only longs, and isBind, addAttributLevel, attributs and
            // refinePerfect are the only bytes. parameters and newRefineInfo are strings, and
            // every other scalar is an int.
            writeLong(itemId);
            writeInt(itemModelId);
            writeLong(num);
            writeInt(gridId);
            writeByte(isBind);
            writeInt(intensify);
            writeByte(addAttributLevel);
            // Each list is prefixed with its element count so reading knows how many entries
            // follow. For two attributes this writes 2 and then two GoodsAttribute bodies, and an
            // empty list writes only 0.
            writeShort(goodAttributes.Count);
            for(int i=0;i<goodAttributes.Count;i++){
                writeBean(goodAttributes[i]);
            }
            writeByte(attributs);
            writeInt(lostTime);
            writeString(parameters);
            writeInt(fightPower);
            writeInt(attributeCount);
            writeInt(suitId);
            writeInt(knackStrengthen);
            writeInt(knackAdd);
            // gems uses the same count-then-elements layout, with each entry written as a nested
            // bean.
            writeShort(gems.Count);
            for(int i=0;i<gems.Count;i++){
                writeBean(gems[i]);
            }
            // openGrids elements are plain ints, so with three grids the layout is the count 3
            // followed by three ints.
            writeShort(openGrids.Count);
            for(int i=0;i<openGrids.Count;i++){
                writeInt(openGrids[i]);
            }
            writeInt(refineHp);
            writeInt(refineAddInjure);
            writeInt(destiny);
            writeInt(vampirePercent);
            writeByte(refinePerfect);
            writeInt(promoteDivine);
            writeInt(promoteGem);
            writeInt(devoured);
            writeInt(strengNum);
            writeInt(culture);
            writeInt(newSuitEpicId);
            writeInt(newSuitLegenId);
            writeString(newRefineInfo);
            writeInt(consumption);
            writeInt(consumptionRequired);
            writeInt(consumptionEndTime);
            writeInt(soulId);
            // zhulingSp is the last field written, so anything appended to the body goes after
            // this loop here and after the matching loop in reading.
            writeShort(zhulingSp.Count);
            for(int i=0;i<zhulingSp.Count;i++){
                writeInt(zhulingSp[i]);
            }
            return true;
        }
        // 读协议体
        protected override bool reading() {
            // Fields are read back into this instance in the writing order. The lists are not
            // cleared first, so reading into an instance whose lists already hold entries leaves
            // the old entries in front of the new ones.
            itemId = readLong();
            itemModelId = readInt();
            num = readLong();
            gridId = readInt();
            isBind = readByte();
            intensify = readInt();
            addAttributLevel = readByte();
            // The short count read here decides how many GoodsAttribute bodies follow; a count of
            // 0 skips the loop and leaves the list unchanged.
            int goodAttributesLength = readShort();
            for(int i=0;i<goodAttributesLength;i++){
                // Each element is decoded as a GoodsAttribute and appended in stream order, so the
                // list keeps the sender's order.
                goodAttributes.Add(readBean<GoodsAttribute>());
            }
            attributs = readByte();
            lostTime = readInt();
            parameters = readString();
            fightPower = readInt();

            attributeCount = readInt();
            suitId = readInt();
            knackStrengthen = readInt();
            knackAdd = readInt();

            // gems and openGrids each repeat the count-then-elements pattern, matching the two
            // loops in writing.
            int gemsLength = readShort();
            for(int i=0;i<gemsLength;i++){
                gems.Add(readBean<GemInfo>());
            }
            int openGridsLength = readShort();
            for(int i=0;i<openGridsLength;i++){
                openGrids.Add(readInt());
            }

            // The refine, promote and consumption ints that follow are read one by one in the
            // writing order, with no counts or markers between them, so one missing or extra read
            // shifts every later value.
            refineHp = readInt();
            refineAddInjure = readInt();
            destiny = readInt();
            vampirePercent = readInt();
            refinePerfect = readByte();
            promoteDivine = readInt();
            promoteGem = readInt();
            devoured = readInt();
            strengNum = readInt();
            culture = readInt();

            newSuitEpicId = readInt();
            newSuitLegenId = readInt();
            newRefineInfo = readString();

            consumption = readInt();
            consumptionRequired = readInt();
            consumptionEndTime = readInt();

            soulId = readInt();
            // This is the final list count; once its ints are read the body is finished, matching
            // the end of writing.
            int zhulingSpLength = readShort();
            for(int i=0;i<zhulingSpLength;i++){
                zhulingSp.Add(readInt());
            }
            return true;
        }
    }
}

/*
 * Describes one totem equipment item: an id long, three ints for model, strengthen level and
 * knack, and a list of EquipAttribute beans. writing emits the scalars, then a short count and
 * each attribute through writeBean. reading mirrors that order and appends each attribute. The
 * bean is nested in ResTotemAddMessage, ResTotemStrengthenMessage, ResTotemWearMessage and
 * TotemLabelInfo, so a change to its layout shifts all of those payloads.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    ///<summary>
    ///图腾装备信息数据结构
    ///
    ///@version generate
    ///</summary>
    public class TotemEquipInfo : Bean
    {
        ///<summary>
        ///装备ID
        ///</summary>
        private long _id;
        ///<summary>
        ///模板ID
        ///</summary>
        private int _modelId;
        ///<summary>
        ///强化等级
        ///</summary>
        private int _strengthenLev;
        ///<summary>
        ///熟练度
        ///</summary>
        private int _strengthenKnack;
        ///<summary>
        ///属性
        ///</summary>
        private List<EquipAttribute> _attributes = new List<EquipAttribute>();

        public long id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }

        public int modelId
        {
            get
            {
                return this._modelId;
            }
            set
            {
                this._modelId = value;
            }
        }

        public int strengthenLev
        {
            get
            {
                return this._strengthenLev;
            }
            set
            {
                this._strengthenLev = value;
            }
        }

        public int strengthenKnack
        {
            get
            {
                return this._strengthenKnack;
            }
            set
            {
                this._strengthenKnack = value;
            }
        }

        /// <summary>
        /// Starts empty and must stay non-null, because writing reads Count and reading calls Add.
        /// </summary>
        public List<EquipAttribute> attributes
        {
            get
            {
                return this._attributes;
            }
            set
            {
                this._attributes = value;
            }
        }

        protected override bool writing()
        {

            writeLong(id);
            writeInt(modelId);
            writeInt(strengthenLev);
            writeInt(strengthenKnack);
            // For two attributes, the stream carries 2 and then both attribute payloads. The count
            // is the only marker of where this bean ends, which matters when it sits inside a list
            // such as TotemLabelInfo's infos.
            writeShort(attributes.Count);
            for (int i = 0; i < attributes.Count; i++){
                writeBean(attributes[i]);
            }

            return true;
        }

        protected override bool reading()
        {

            id = readLong();
            modelId = readInt();
            strengthenLev = readInt();
            strengthenKnack = readInt();

            {
                // Appends to attributes, so decoding into a new instance leaves only the decoded
                // entries. A count of 0 ends the bean right after strengthenKnack.
                short length = readShort();
                for (short i = 0; i < length; i++){
                    attributes.Add(readBean<EquipAttribute>());
                }
            }

            return true;
        }
    }
}

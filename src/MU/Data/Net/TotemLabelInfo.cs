/*
 * Groups a totem id, a status byte and a list of TotemEquipInfo beans. They are written as an int,
 * a byte, a short count and then each bean, and read back in the same order. Each nested
 * TotemEquipInfo carries its own attribute list, so the stream holds two levels of count-prefixed
 * lists.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    ///<summary>
    ///图腾信息数据结构
    ///
    ///@version generate
    ///</summary>
    public class TotemLabelInfo : Bean
    {
        ///<summary>
        ///图腾ID
        ///</summary>
        private int _totemId;
        ///<summary>
        ///状态
        ///</summary>
        private byte _status;
        ///<summary>
        ///装备信息列表
        ///</summary>
        private List<TotemEquipInfo> _infos = new List<TotemEquipInfo>();

        public int totemId
        {
            get
            {
                return this._totemId;
            }
            set
            {
                this._totemId = value;
            }
        }

        public byte status
        {
            get
            {
                return this._status;
            }
            set
            {
                this._status = value;
            }
        }

        /// <summary>
        /// Starts empty and must not be set to null, because writing reads its Count and reading
        /// calls Add.
        /// </summary>
        public List<TotemEquipInfo> infos
        {
            get
            {
                return this._infos;
            }
            set
            {
                this._infos = value;
            }
        }

        protected override bool writing()
        {

            writeInt(totemId);
            writeByte(status);
            // One item with three attributes writes count 1, then that item's scalars, its own
            // count 3, and three attribute beans.
            writeShort(infos.Count);
            for (int i = 0; i < infos.Count; i++){
                writeBean(infos[i]);
            }

            return true;
        }

        protected override bool reading()
        {

            totemId = readInt();
            status = readByte();

            {
                // Reading works only if each TotemEquipInfo consumes exactly its own bytes, inner
                // attribute list included, before the next item starts.
                short length = readShort();
                for (short i = 0; i < length; i++){
                    infos.Add(readBean<TotemEquipInfo>());
                }
            }

            return true;
        }
    }
}

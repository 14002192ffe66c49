/*
 * Describes a strengthen request as a totem id, a position byte, an isDouble byte and a list of
 * long equipment ids. writing emits the int and the two bytes, then a short count and one long per
 * id. reading consumes the same sequence and appends each id to equipIds. The count prefix is the
 * only thing that tells the reader where the id list ends.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    ///<summary>
    ///请求图腾强化
    ///
    ///@version generate
    ///</summary>
    public class ReqTotemStrengthenMessage : Message
    {
        ///<summary>
        ///图腾ID
        ///</summary>
        private int _totemId;
        ///<summary>
        ///位置
        ///</summary>
        private byte _position;
        ///<summary>
        ///1:双倍强化
        ///</summary>
        private byte _isDouble;
        ///<summary>
        ///待消耗装备
        ///</summary>
        private List<long> _equipIds = new List<long>();

        public ReqTotemStrengthenMessage()
        {
        }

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

        public byte position
        {
            get
            {
                return this._position;
            }
            set
            {
                this._position = value;
            }
        }

        public byte isDouble
        {
            get
            {
                return this._isDouble;
            }
            set
            {
                this._isDouble = value;
            }
        }

        /// <summary>
        /// Starts empty, so a request with nothing to consume writes a count of 0. It must not be
        /// set to null, because writing reads its Count and reading calls Add on it.
        /// </summary>
        public List<long> equipIds
        {
            get
            {
                return this._equipIds;
            }
            set
            {
                this._equipIds = value;
            }
        }

        protected override bool writing()
        {

            writeInt(totemId);
            writeByte(position);
            writeByte(isDouble);
            // For equipIds 11, 12 and 13, the stream gets the count 3 and then three longs. An
            // empty list writes only the count 0.
            writeShort(equipIds.Count);
            for (int i = 0; i < equipIds.Count; i++){
                writeLong(equipIds[i]);
            }

            return true;
        }

        public override int getId()
        {
            return 528302;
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

            totemId = readInt();
            position = readByte();
            isDouble = readByte();

            {
                // Reads the short count, then that many longs. Each one is appended to equipIds,
                // so decoding into a new instance yields only the ids from the stream.
                short length = readShort();
                for (short i = 0; i < length; i++){
                    equipIds.Add(readLong());
                }
            }

            return true;
        }
    }
}

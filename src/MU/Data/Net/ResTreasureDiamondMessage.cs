/*
 * Sends a list of TreasureDiamondInfo beans as a short count followed by each bean. reading takes
 * the count and appends that many decoded beans to rings.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    ///<summary>
    ///钻戒信息
    ///
    ///
    ///@version generate
    ///</summary>
    public class ResTreasureDiamondMessage : Message
    {
        ///<summary>
        ///戒指列表
        ///</summary>
        private List<TreasureDiamondInfo> _rings = new List<TreasureDiamondInfo>();

        public ResTreasureDiamondMessage()
        {
        }

        public List<TreasureDiamondInfo> rings
        {
            get
            {
                return this._rings;
            }
            set
            {
                this._rings = value;
            }
        }

        protected override bool writing()
        {

            // For two rings, the stream is count 2, then two TreasureDiamondInfo payloads of three
            // ints each. An empty list writes only 0.
            writeShort(rings.Count);
            for (int i = 0; i < rings.Count; i++){
                writeBean(rings[i]);
            }

            return true;
        }

        public override int getId()
        {
            return 700321;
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

            {
                // Appends to rings, so decoding into a fresh instance yields exactly the rings
                // that were sent. A count of 0 leaves the list empty.
                short length = readShort();
                for (short i = 0; i < length; i++){
                    rings.Add(readBean<TreasureDiamondInfo>());
                }
            }

            return true;
        }
    }
}

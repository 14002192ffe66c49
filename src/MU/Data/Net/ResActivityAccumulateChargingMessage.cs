/*
 * Carries a list of per-tier award states together with a charge total and start and end
 * timestamps. writing sends a short count, then one byte per award entry, then the three ints.
 * reading rebuilds the list from that count and then reads the ints in the same order. getId
 * returns the message constant, and getQueue and getServer return null.
 */
using System.Collections.Generic;
using System;

namespace MU.Data.Net
{
    public class ResActivityAccumulateChargingMessage : Message
    {
        // ---------------------------------------
        private List<byte> _award = new List<byte>();
        private int _totalCharge;
        private int _startTimestamp;
        private int _endTimestamp;

        //----------------------------------------
        public ResActivityAccumulateChargingMessage()
        {

        }

        /// <summary>
        /// 0、1、2、3、4 无法领取、可领取、已领取
        /// </summary>
        public List<byte> award
        {
            get { return _award; }
            set { _award = value; }
        }

        public int totalCharge
        {
            get { return _totalCharge; }
            set { _totalCharge = value; }
        }

        public int startTimestamp
        {
            get { return _startTimestamp; }
            set { _startTimestamp = value; }
        }

        public int endTimestamp
        {
            get { return _endTimestamp; }
            set { _endTimestamp = value; }
        }

        //------------------------------------------
        protected override bool writing()
        {
            // The length goes out as a short ahead of the items. For example, the list [0,1,2] is
            // written as the count 3 followed by the three bytes 0, 1, 2.
            writeShort(award.Count);
            for (int i = 0; i < award.Count; i++)
            {
            writeByte(award[i]);
            }
            writeInt(totalCharge);
            writeInt(startTimestamp);
            writeInt(endTimestamp);
            return true;
        }

        public override int getId()
        {	//700017
            return 700017;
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
            // The count says how many bytes to consume before totalCharge. A count of 0 leaves
            // award as it was and moves straight on to the ints. Items are appended to the list
            // already held, not put into a new one.
            int awardSize=readShort();
            for (int i=0;i<awardSize;i++)
            {
                award.Add(readByte());
            }
            totalCharge = readInt();
            startTimestamp = readInt();
            endTimestamp = readInt();
            return true;
        }
    }
}

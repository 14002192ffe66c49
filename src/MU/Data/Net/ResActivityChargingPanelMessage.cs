/*
 * Carries two byte lists, award states and limited-purchase entries, each sent as a short count
 * followed by its bytes. writing sends award first and limitBuy second, and reading rebuilds the
 * two lists in that same order by appending to the lists already held. getId returns the message
 * constant, and getQueue and getServer return null.
 */
using System.Collections.Generic;
using System;

namespace MU.Data.Net
{
    public class ResActivityChargingPanelMessage : Message
    {
        // ---------------------------------------
        private List<byte> _award = new List<byte>();
        private List<byte> _limitBuy = new List<byte>();

        //----------------------------------------
        public ResActivityChargingPanelMessage()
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

        public List<byte> limitBuy
        {
            get { return _limitBuy; }
            set { _limitBuy = value; }
        }

        //------------------------------------------
        protected override bool writing()
        {
            writeShort(award.Count);
            for (int i = 0; i < award.Count; i++)
            {
            writeByte(award[i]);
            }
            // The second count follows the last award byte directly. For example, award [1,2] and
            // limitBuy [0] are written as 2, 1, 2, then 1, 0.
            writeShort(limitBuy.Count);
            for (int i = 0; i < limitBuy.Count; i++)
            {
            writeByte(limitBuy[i]);
            }
            return true;
        }

        public override int getId()
        {	//700018
            return 700018;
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
            int awardSize=readShort();
            for (int i=0;i<awardSize;i++)
            {
                award.Add(readByte());
            }
            // This count is read only after every award byte has been consumed. If the award count
            // were wrong, the read of limitBuy would start in the wrong place.
            int limitBuySize=readShort();
            for (int i=0;i<limitBuySize;i++)
            {
                limitBuy.Add(readByte());
            }
            return true;
        }
    }
}

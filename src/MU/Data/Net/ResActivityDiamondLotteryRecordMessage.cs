/*
 * Carries a list of DiamondLotteryInfo records as its only body field. writing sends a short count
 * and then each record through writeBean, and reading appends that many
 * readBean<DiamondLotteryInfo>() results. getId returns the constant, and getQueue and getServer
 * return null.
 */
using System.Collections.Generic;
using System;

namespace MU.Data.Net
{
    public class ResActivityDiamondLotteryRecordMessage : Message
    {
        // ---------------------------------------
        private List<DiamondLotteryInfo> _infos = new List<DiamondLotteryInfo>();

        //----------------------------------------
        public ResActivityDiamondLotteryRecordMessage()
        {

        }

        public List<DiamondLotteryInfo> infos
        {
            get { return _infos; }
            set { _infos = value; }
        }

        //------------------------------------------
        protected override bool writing()
        {
            writeShort(infos.Count);
            for (int i = 0; i < infos.Count; i++)
            {
            writeBean(infos[i]);
            }
            return true;
        }

        public override int getId()
        {	//700133
            return 700133;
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
            // The count fixes how many records are decoded. Nothing follows them in the body, so
            // the loop ends the read.
            int infosSize=readShort();
            for (int i=0;i<infosSize;i++)
            {
                infos.Add(readBean<DiamondLotteryInfo>());
            }
            return true;
        }
    }
}

/*
 * Carries the lottery panel state: a long end time, an int luck value and a list of DiamondBean
 * entries. writing sends the two scalars, then a short count, then each entry through writeBean.
 * reading takes the scalars back first and then appends one readBean<DiamondBean>() result for
 * each counted entry. getId returns the constant, and getQueue and getServer return null.
 */
using System.Collections.Generic;
using System;

namespace MU.Data.Net
{
    public class ResActivityDiamondLotteryPanelMessage : Message
    {
        // ---------------------------------------
        private long _endTime;
        private int _luck;
        private List<DiamondBean> _infos = new List<DiamondBean>();

        //----------------------------------------
        public ResActivityDiamondLotteryPanelMessage()
        {

        }

        public long endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        /// <summary>
        /// 幸运值(最大200)
        /// </summary>
        public int luck
        {
            get { return _luck; }
            set { _luck = value; }
        }

        public List<DiamondBean> infos
        {
            get { return _infos; }
            set { _infos = value; }
        }

        //------------------------------------------
        protected override bool writing()
        {
            writeLong(endTime);
            writeInt(luck);
            // Each entry is encoded by writeBean after the short count. This method only decides
            // the count and the order of the entries.
            writeShort(infos.Count);
            for (int i = 0; i < infos.Count; i++)
            {
            writeBean(infos[i]);
            }
            return true;
        }

        public override int getId()
        {	//700131
            return 700131;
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
            endTime = readLong();
            luck = readInt();
            // Entries are appended to the list already held. A count of 0 leaves infos as it was.
            int infosSize=readShort();
            for (int i=0;i<infosSize;i++)
            {
                // The generic type must match what writeBean wrote, because this call alone
                // decides how each entry is decoded.
                infos.Add(readBean<DiamondBean>());
            }
            return true;
        }
    }
}

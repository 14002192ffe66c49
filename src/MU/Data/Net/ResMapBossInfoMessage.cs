/*
 * Sends two int lists, bossIds and then bossReviveTime, under id 504000, each as its own count
 * followed by its items. writing() writes the two counts independently, so nothing in this code
 * requires the lists to have the same length. reading() fills bossIds completely before it reads
 * the second count.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    public class ResMapBossInfoMessage : Message
    {
        private List<int> _bossIds = new List<int>();
        private List<int> _bossReviveTime = new List<int>();
        
        public List<int> bossIds
        {
            get { return _bossIds; }
            set { _bossIds = value; }
        }
        
        public List<int> bossReviveTime
        {
            get { return _bossReviveTime; }
            set { _bossReviveTime = value; }
        }
        
        protected override bool writing()
        {
            writeShort(bossIds.Count);
            for (int i = 0; i < bossIds.Count; i++)
            {
                writeInt(bossIds[i]);
            }
            // The second count comes right after the last bossIds item. With bossIds {7} and
            // bossReviveTime {30, 60}, the stream is 1, 7, 2, 30, 60.
            writeShort(bossReviveTime.Count);
            for (int i = 0; i < bossReviveTime.Count; i++)
            {
                writeInt(bossReviveTime[i]);
            }
            return true;
        }
        
        public override int getId()
        {
            return 504000;
        }
        
        public String getQueue()
        {
            return null;
        }
        
        public String getServer()
        {
            return null;
        }
        
        protected override bool reading()
        {
            var bossIdsLength = readShort();
            for (int i = 0; i < bossIdsLength; i++)
            {
                bossIds.Add(readInt());
            }

            // This count can be read only after every bossIds item has been consumed, because it
            // sits after them in the stream.
            var bossReviveTimeLength = readShort();
            for (int i = 0; i < bossReviveTimeLength; i++)
            {
                // Appends to the existing list, as the first loop does for bossIds.
                bossReviveTime.Add(readInt());
            }

            return true;
        }
    }
}

/*
 * Carries one long, equipId, under id 106203. writing() sends it with writeLong and reading()
 * restores it with readLong.
 */
using System;

namespace MU.Data.Net
{
    public class ResEquipTimeLostMessage : Message
    {
        private long _equipId;
        
        public long equipId
        {
            get { return _equipId; }
            set { _equipId = value; }
        }
        
        protected override bool writing()
        {
            writeLong(equipId);
            return true;
        }
        
        public override int getId()
        {
            return 106203;
        }
        
        public String getQueue()
        {
            return null;
        }
        
        public String getServer()
        {
            return null;
        }
        
        /// <summary>
        /// Overwrites equipId, so a reused instance does not keep its previous id.
        /// </summary>
        protected override bool reading()
        {
            equipId = readLong();
            return true;
        }
    }
}

/*
 * Wraps a single PitfallInfo bean under id 101104. writing() passes it to writeBean, and reading()
 * assigns the result of readBean<PitfallInfo>(), so the bean's own methods define everything
 * inside this payload.
 */
using System;

namespace MU.Data.Net
{
    public class ResPitfallMessage : Message
    {
        private PitfallInfo _pitfall;
        
        public PitfallInfo pitfall
        {
            get { return _pitfall; }
            set { _pitfall = value; }
        }
        
        protected override bool writing()
        {
            writeBean(pitfall);
            return true;
        }
        
        public override int getId()
        {
            return 101104;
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
            // Replaces pitfall on each call, so a reused instance drops its earlier value.
            pitfall = readBean<PitfallInfo>();
            return true;
        }
    }
}

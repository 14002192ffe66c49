/*
 * An empty message under id 101126. writing() and reading() move no data and return true, so
 * sending it conveys only its id.
 */
using System;

namespace MU.Data.Net
{
    public class ResChangeMapFailedMessage : Message
    {
        protected override bool writing()
        {
            return true;
        }
        
        public override int getId()
        {
            return 101126;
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
            return true;
        }
    }
}

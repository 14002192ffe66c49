/*
 * An empty message under id 101204. writing() and reading() move no data and return true, so
 * sending it conveys only its id.
 */
using System;

namespace MU.Data.Net
{
    public class ReqStopBlockMessage : Message
    {
        protected override bool writing()
        {
            return true;
        }
        
        public override int getId()
        {
            return 101204;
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

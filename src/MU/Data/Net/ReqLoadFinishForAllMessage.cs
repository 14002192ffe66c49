/*
 * An empty message under id 101219. writing() and reading() move no data and return true, so
 * sending it conveys only its id.
 */
using System;

namespace MU.Data.Net
{
    public class ReqLoadFinishForAllMessage : Message
    {
        protected override bool writing()
        {
            return true;
        }
        
        public override int getId()
        {
            return 101219;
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

/*
 * Has no payload: writing() and reading() touch no data and simply return true. Only the id 101211
 * returned by getId() tells it apart from the other messages.
 */
using System;

namespace MU.Data.Net
{
    public class ReqGetLinesMessage : Message
    {
        protected override bool writing()
        {
            return true;
        }
        
        public override int getId()
        {
            return 101211;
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

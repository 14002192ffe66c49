/*
 * Sends width and height as two ints under id 101207. Its field layout is the same as
 * ReqEnterMapMessage, and only the value from getId() differs between the two.
 */
using System;

namespace MU.Data.Net
{
    public class ReqLoadFinishForChangeMapMessage : Message
    {
        private int _width;
        private int _height;
        
        public int width
        {
            get { return _width; }
            set { _width = value; }
        }
        
        public int height
        {
            get { return _height; }
            set { _height = value; }
        }
        
        protected override bool writing()
        {
            writeInt(width);
            writeInt(height);
            return true;
        }
        
        public override int getId()
        {
            return 101207;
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
        /// Reads width before height to match writing(). Changing the order in only one of the two
        /// methods would swap the dimensions.
        /// </summary>
        protected override bool reading()
        {
            width = readInt();
            height = readInt();
            return true;
        }
    }
}

/*
 * Sends width and height as two ints under id 101208. reading() rebuilds them in the order
 * writing() emitted them, width first.
 */
using System;

namespace MU.Data.Net
{
    public class ReqEnterMapMessage : Message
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
        
        /// <summary>
        /// The layout is width followed by height, and reading() depends on that order to tell the
        /// two same-typed values apart.
        /// </summary>
        protected override bool writing()
        {
            writeInt(width);
            writeInt(height);
            return true;
        }
        
        public override int getId()
        {
            return 101208;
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
        /// Assigns both fields on each call, so reading into a reused instance replaces the earlier
        /// dimensions.
        /// </summary>
        protected override bool reading()
        {
            width = readInt();
            height = readInt();
            return true;
        }
    }
}

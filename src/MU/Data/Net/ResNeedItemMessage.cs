/*
 * Carries two ints, type and then modelId, under id 541333. writing() and reading() keep that
 * order, which is the only thing that tells the two same-typed values apart on the wire.
 */
using System;

namespace MU.Data.Net
{
    public class ResNeedItemMessage : Message
    {
        private int _type;
        private int _modelId;
        
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        
        public int modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }
        
        protected override bool writing()
        {
            writeInt(type);
            writeInt(modelId);
            return true;
        }
        
        public override int getId()
        {
            return 541333;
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
        /// Reads type before modelId to match writing().
        /// </summary>
        protected override bool reading()
        {
            type = readInt();
            modelId = readInt();
            return true;
        }
    }
}

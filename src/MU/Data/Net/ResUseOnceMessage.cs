/*
 * Transfers a list of MagicUseOnceInfo beans under id 600029, framed as a short count followed by
 * each bean. reading() reads the count and appends that many beans to useOnces. writing() takes
 * the prefix from useOnces.Count.
 */
using System;
using System.Collections.Generic;
namespace MU.Data.Net
{
    public class ResUseOnceMessage : Message
    {
        private List<MagicUseOnceInfo> _useOnces = new List<MagicUseOnceInfo>();
        public ResUseOnceMessage() { }
        public List<MagicUseOnceInfo> useOnces
        {
            get
            {
                return (_useOnces);
            }
            set
            {
                _useOnces = value;
            }
        }
        public override int getId()
        {
            return 600029;
        }
        public string getQueue()
        {
            return null;
        }
        public string getServer()
        {
            return null;
        }
        protected override bool reading()
        {
            int count_useOnces;
            count_useOnces = readShort();
            // A count of zero or less leaves the loop unrun, so useOnces stays exactly as it was
            // before the read.
            for (int a = 0; a < count_useOnces; a++)
            {
                useOnces.Add(readBean<MagicUseOnceInfo>());
            }
            return true;
        }
        protected override bool writing()
        {
            writeShort(useOnces.Count);
            for (int a = 0; a < useOnces.Count; a++)
            {
                writeBean(useOnces[a]);
            }
            return true;
        }
    }
}

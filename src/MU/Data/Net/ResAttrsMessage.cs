/*
 * Transfers a list of MagicAttrInfoBean entries under id 600032. writing() sends the list length
 * as a short and then each bean in order. reading() reads that count and appends the same number
 * of beans to attrs.
 */
using System;
using System.Collections.Generic;
namespace MU.Data.Net
{
    public class ResAttrsMessage : Message
    {
        private List<MagicAttrInfoBean> _attrs = new List<MagicAttrInfoBean>();
        public ResAttrsMessage() { }
        public List<MagicAttrInfoBean> attrs
        {
            get
            {
                return (_attrs);
            }
            set
            {
                _attrs = value;
            }
        }
        public override int getId()
        {
            return 600032;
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
            int count_attrs;
            count_attrs = readShort();
            // Entries are appended to the list already held, so reading into a reused instance
            // keeps the old entries ahead of the new ones. A count of zero or below adds nothing.
            for (int a = 0; a < count_attrs; a++)
            {
                attrs.Add(readBean<MagicAttrInfoBean>());
            }
            return true;
        }
        protected override bool writing()
        {
            writeShort(attrs.Count);
            for (int a = 0; a < attrs.Count; a++)
            {
                writeBean(attrs[a]);
            }
            return true;
        }
    }
}

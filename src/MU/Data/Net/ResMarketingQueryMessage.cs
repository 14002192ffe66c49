/*
 * Message with id 740004 that carries a count-prefixed list of MarketingSmallBean entries, then an
 * int count and a short start. The wire order differs from the field declaration order: the list
 * comes first. reading() appends the decoded beans and then reads the two scalars.
 */
using System;
using System.Net.Sockets;
using System.Collections.Generic;
namespace MU.Data.Net
{
    public class ResMarketingQueryMessage : Message
    {
        private int _count;
        /// <summary>
        /// Declared as a short, matching the writeShort and readShort used for it. The start field
        /// in ReqMarketingQueryMessage is likewise sent as a short.
        /// </summary>
        private short _start;
        private List<MarketingSmallBean> _list = new List<MarketingSmallBean>();
        public List<MarketingSmallBean> list
        {
            get
            {
                return _list;
            }
            set
            {
                _list = value;
            }
        }
        public int count
        {
            get
            {
                return _count;
            }
            set
            {
                _count = value;
            }
        }
        public short start
        {
            get
            {
                return _start;
            }
            set
            {
                _start = value;
            }
        }
        #region Reading and Writing
        /// <summary>
        /// The list size goes out as a short, followed by each bean, then count as an int and start
        /// as a short.
        /// </summary>
        protected override bool writing()
        {
            /*in list*/
            writeShort(list.Count);
            for (int i = 0; i < list.Count; i++)
            {
                writeBean(list[i]);
            }
            /*in count*/
            writeInt(count);
            /*in start*/
            writeShort(start);
            return true;
        }
        #endregion
        #region MessageInterface
        public override int getId()
        {
            return 740004;
        }
        public string getQueue()
        {
            return null;
        }
        public string getServer()
        {
            return null;
        }
        #endregion
        #region Reading and Writing
        /// <summary>
        /// The list must be consumed before count and start, because they follow it on the wire.
        /// Entries are appended to the existing list.
        /// </summary>
        protected override bool reading()
        {
            int list_size = readShort();
            for (int i = 0; i < list_size; i++)
            {
                list.Add(this.readBean<MarketingSmallBean>());
            }
            this.count = this.readInt();
            this.start = this.readShort();
            return true;
        }
        #endregion
    }
}

/*
 * Message holding a byte type and two int lists, usedIds and usedNums. writing sends the byte,
 * then each list as a short count followed by its ints, and reading rebuilds both lists by
 * appending in the same order. getId returns 104120.
 */
using System;
using System.Collections.Generic;
namespace MU.Data.Net
{
    public class ResAttributeDrugPanelMessage : Message
    {
        private byte _type;

        private List<int> _usedIds = new List<int>();

        /// <summary>
        /// Kept as a list separate from usedIds; nothing in this class requires the two lists to
        /// have the same length.
        /// </summary>
        private List<int> _usedNums = new List<int>();

        public ResAttributeDrugPanelMessage() { }
        #region Getter & Setter
          
        public byte type
        {
            get { return this._type; }
            set { this._type = value; }
        }
        
        public List<int> usedIds
        {
            get { return this._usedIds; }
            set { this._usedIds = value; }
        }
        
        public List<int> usedNums
        {
            get { return this._usedNums; }
            set { this._usedNums = value; }
        }
        #endregion
        /// <summary>
        /// Example: type 1, usedIds [5, 7] and usedNums [2, 3] go out as byte 1, short 2, int 5,
        /// int 7, short 2, int 2, int 3.
        /// </summary>
        protected override bool  writing()
        {
            writeByte(type);
            writeShort(usedIds.Count);
            for (int i=0;i < usedIds.Count;i++)
            {
                writeInt(usedIds[i]);
            }
            writeShort(usedNums.Count);
            for (int i=0;i < usedNums.Count;i++)
            {
                writeInt(usedNums[i]);
            }
            return true;
        }
        public override int getId()
        {
            return 104120;
        }
        /// <summary>
        /// 应答消息队列
        /// </summary>
        /// <returns></returns>
        public string getQueue() { return null; }
        /// <summary>
        /// 本消息应该发往的服务器类型
        /// </summary>
        /// <returns></returns>
        public string getServer() { return null; }
        protected override bool  reading()
        {
            type = readByte();
            int usedIds_size = readShort();
            for (int i=0;i < usedIds_size;i++)
            {
                usedIds.Add(readInt());
            }
            // Each list has its own count, so this second count is read only after every usedIds
            // entry has been consumed.
            int usedNums_size = readShort();
            for (int i=0;i < usedNums_size;i++)
            {
                usedNums.Add(readInt());
            }
            return true;
        }
    }
}

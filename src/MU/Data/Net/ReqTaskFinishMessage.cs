/*
 * Request message with a Byte type, an Int32 taskId, a Byte isDoubleRewards flag and then a list
 * of Int64 values. The list is sent as a writeShort count followed by one writeLong per element.
 * reading rebuilds the list by appending to items. getQueue and getServer return null.
 */
using System;
using System.Collections.Generic;
namespace MU.Data.Net
{
    public class ReqTaskFinishMessage : Message
    {

        private Byte _type;
        public Byte type
        {
            get { return _type; }
            set { _type = value; }
        }
        private Int32 _taskId;
        public Int32 taskId
        {
            get { return _taskId; }
            set { _taskId = value; }
        }
        private Byte _isDoubleRewards;
        public Byte isDoubleRewards
        {
            get { return _isDoubleRewards; }
            set { _isDoubleRewards = value; }
        }
        private List<Int64> _items = new List<Int64>();
        public List<Int64> items
        {
            get { return _items; }
            set { _items = value; }
        }



        public ReqTaskFinishMessage()
        {
        }
        protected override bool writing()
        {
            writeByte(type);
            writeInt(taskId);
            writeByte(isDoubleRewards);
            // An empty items list sends just a zero count, while three entries send the count 3
            // followed by three longs. items must be non-null here, because Count is read
            // directly.
            writeShort(items.Count);
            for (int i = 0; i < items.Count; i++)
            {
                writeLong(items[i]);
            }
            return true;
        }


        public override int getId()
        {
            return 120202;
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
            this.type = readByte();
            this.taskId = readInt();
            this.isDoubleRewards = readByte();
            // Values are appended to the existing items list, so reading into a reused instance
            // keeps earlier entries ahead of the new ones.
            List<Int64> itemsTemp = new List<Int64>();
            int itemsSize = readShort();
            for (int i = 0; i < itemsSize; i++)
            {
                itemsTemp.Add(readLong());
            }
            {
                items.AddRange(itemsTemp);
            }
            return true;
        }

    }

}

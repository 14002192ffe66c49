/*
 * Message carrying an int maxLogSize and a list of RedpacketLog beans. maxLogSize and the list
 * count both go out as shorts, maxLogSize first, and reading takes them back in that order before
 * reading each log bean.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    public class ResRadPacketLogListMessage : Message
    {
        private int _maxLogSize;
        private List<RedpacketLog> _logList = new List<RedpacketLog>();
        public ResRadPacketLogListMessage()
        {
        }

        public int maxLogSize
        {
            get
            {
                return _maxLogSize;
            }
            set
            {
                _maxLogSize = value;
            }
        }

        public List<RedpacketLog> logList
        {
            get
            {
                return _logList;
            }
            set
            {
                _logList = value;
            }
        }

        protected override bool writing()
        {
            // maxLogSize is an int field but travels through writeShort and readShort, so a value
            // of 50 is written as a short and read back as 50. Nothing here compares it with the
            // list count.
            writeShort(maxLogSize);
            writeShort(logList.Count);
            for (int i = 0; i < logList.Count; i++)
            {
                writeBean(logList[i]);
            }
            return true;
        }
        public override int getId()
        {
            return 730370;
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
            maxLogSize = readShort();
            int logList_length = readShort();
            for (int i = 0; i < logList_length; i++)
            {
                logList.Add(readBean<RedpacketLog>());
            }
            return true;
        }

    }
}

/*
 * Serializes a full red-packet record: id and owner fields, a state byte, two int counters, a
 * nested list of PlayerInfoforRedPacket entries, two long time values, a message string and an int
 * total. The list sits in the middle of the layout, so every field after it is reached only after
 * all list elements are consumed. writing and reading follow one order, and a change to either
 * must be made to both. The bean is carried by ResOpenRadPacketResultMessage,
 * ResRadPacketDataChangeMessage and ResRadPacketInfoListMessage.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    public class RedpacketInfo : Bean
    {
        private long _id;
        private int _typeId;
        private long _ownerPlayerId;
        private string _ownerPlayerName;
        private int _ownerPlayerJob;
        private long _ownerGuildId;
        /// <summary>
        /// Raw byte; writing and reading pass it through with writeByte and readByte without
        /// interpreting it.
        /// </summary>
        private byte _state;
        private int _handOutNum;
        private int _counter;
        /// <summary>
        /// Initialized empty, so a new instance writes a zero count. reading appends to this list
        /// rather than replacing it, so reading into an instance that already holds entries keeps
        /// those entries ahead of the new ones.
        /// </summary>
        private List<PlayerInfoforRedPacket> _openedPlayerList = new List<PlayerInfoforRedPacket>();
        private long _createTime;
        private long _handOutTime;
        private string _message;
        private int _total;
        public RedpacketInfo()
        {
        }

        public long id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public int typeId
        {
            get
            {
                return _typeId;
            }
            set
            {
                _typeId = value;
            }
        }

        public long ownerPlayerId
        {
            get
            {
                return _ownerPlayerId;
            }
            set
            {
                _ownerPlayerId = value;
            }
        }

        public string ownerPlayerName
        {
            get
            {
                return _ownerPlayerName;
            }
            set
            {
                _ownerPlayerName = value;
            }
        }

        public int ownerPlayerJob
        {
            get
            {
                return _ownerPlayerJob;
            }
            set
            {
                _ownerPlayerJob = value;
            }
        }

        public long ownerGuildId
        {
            get
            {
                return _ownerGuildId;
            }
            set
            {
                _ownerGuildId = value;
            }
        }

        public byte state
        {
            get
            {
                return _state;
            }
            set
            {
                _state = value;
            }
        }

        public int handOutNum
        {
            get
            {
                return _handOutNum;
            }
            set
            {
                _handOutNum = value;
            }
        }

        public int counter
        {
            get
            {
                return _counter;
            }
            set
            {
                _counter = value;
            }
        }

        public List<PlayerInfoforRedPacket> openedPlayerList
        {
            get
            {
                return _openedPlayerList;
            }
            set
            {
                _openedPlayerList = value;
            }
        }

        public long createTime
        {
            get
            {
                return _createTime;
            }
            set
            {
                _createTime = value;
            }
        }

        public long handOutTime
        {
            get
            {
                return _handOutTime;
            }
            set
            {
                _handOutTime = value;
            }
        }

        public string message
        {
            get
            {
                return _message;
            }
            set
            {
                _message = value;
            }
        }

        public int total
        {
            get
            {
                return _total;
            }
            set
            {
                _total = value;
            }
        }

        protected override bool writing()
        {
            // Wire order: id (long), typeId (int), owner id (long), owner name (string), owner job
            // (int), guild id (long), state (byte), handOutNum and counter (ints), the
            // opened-player list, createTime and handOutTime (longs), message (string), total
            // (int).
            writeLong(id);
            writeInt(typeId);
            writeLong(ownerPlayerId);
            writeString(ownerPlayerName);
            writeInt(ownerPlayerJob);
            writeLong(ownerGuildId);
            writeByte(state);
            writeInt(handOutNum);
            writeInt(counter);
            // The short count is written before the players so the reader knows where the list
            // ends. With three opened players, the stream holds 3 and then three
            // PlayerInfoforRedPacket beans, and createTime follows right after the third.
            writeShort(openedPlayerList.Count);
            for (int i = 0; i < openedPlayerList.Count; i++)
            {
                writeBean(openedPlayerList[i]);
            }
            writeLong(createTime);
            writeLong(handOutTime);
            writeString(message);
            writeInt(total);
            return true;
        }

        protected override bool reading()
        {
            id = readLong();
            typeId = readInt();
            ownerPlayerId = readLong();
            ownerPlayerName = readString();
            ownerPlayerJob = readInt();
            ownerGuildId = readLong();
            state = readByte();
            handOutNum = readInt();
            counter = readInt();
            // The count must be read before the loop. createTime and the fields after it are read
            // only once every listed player has been consumed, mirroring the write order.
            int openedPlayerList_length = readShort();
            for (int i = 0; i < openedPlayerList_length; i++)
            {
                openedPlayerList.Add(readBean<PlayerInfoforRedPacket>());
            }
            createTime = readLong();
            handOutTime = readLong();
            message = readString();
            total = readInt();
            return true;
        }
    }
}

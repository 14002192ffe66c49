/*
 * Serializes a byte status, an integer gRanking, a short-prefixed list of ItemInfo rewardItems,
 * and then two integers, gFeed and costTime. writing and reading keep this sequence, so the two
 * trailing integers are read only after all reward beans.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MU.Data.Net
{
    public class ResGuildStatusMessage : Message
    {
        /// <summary>
        /// status is a Byte, so it holds 0 through 255 and is moved with writeByte and readByte.
        /// </summary>
        private Byte _status;
        private Int32 _gRanking;
        private List<ItemInfo> _rewardItems = new List<ItemInfo>();
        private Int32 _gFeed;
        private Int32 _costTime;

        public ResGuildStatusMessage()
        {
        }

        public Byte status
        {
            get { return _status; }
            set { _status = value; }
        }

        public Int32 gRanking
        {
            get { return _gRanking; }
            set { _gRanking = value; }
        }

        public List<ItemInfo> rewardItems
        {
            get { return _rewardItems; }
            set { _rewardItems = value; }
        }

        public Int32 gFeed
        {
            get { return _gFeed; }
            set { _gFeed = value; }
        }

        public Int32 costTime
        {
            get { return _costTime; }
            set { _costTime = value; }
        }

        protected override bool writing()
        {
            this.writeByte(this.status);
            this.writeInt(this.gRanking);
            // The count goes out as a short; with 2 rewards the payload holds the byte, gRanking,
            // the count 2, two beans, gFeed and costTime.
            this.writeShort((short)rewardItems.Count);
            for (int _i = 0; _i < rewardItems.Count; _i++)
            {
                this.writeBean(rewardItems[_i]);
            }
            this.writeInt(this.gFeed);
            this.writeInt(this.costTime);

            return true;
        }

        public override int getId()
        {
            return 700033;
        }

        public String getQueue()
        {
            return null;
        }

        public String getServer()
        {
            return null;
        }

        protected override bool reading()
        {
            status = this.readByte();
            gRanking = this.readInt();
            int rewardItems_sz = this.readShort();
            for (short _i = 0; _i < rewardItems_sz; _i++)
            {
                // Each bean is appended to rewardItems, which keeps any items it held before
                // reading.
                rewardItems.Add(readBean<ItemInfo>());
            }
            gFeed = this.readInt();
            costTime = this.readInt();

            return true;
        }
    }
}

/*
 * Serializes a long dungeonId, the integers moduleId and useSecondTime, a long exp, and then a
 * short-prefixed list of ItemInfo beans. writing and reading follow this exact sequence. The list
 * comes last, so its count is the final scalar before the beans.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MU.Data.Net
{
    public class ResEquipRefineWinPanelMessage : Message
    {
        private Int64 _dungeonId;
        private Int32 _moduleId;
        private Int32 _useSecondTime;
        private Int64 _exp;
        /// <summary>
        /// Kept non-null from construction, so writing can read Count and reading can call Add
        /// without creating a list first.
        /// </summary>
        private List<ItemInfo> _itemInfos = new List<ItemInfo>();

        public ResEquipRefineWinPanelMessage()
        {
        }

        public Int64 dungeonId
        {
            get { return _dungeonId; }
            set { _dungeonId = value; }
        }

        public Int32 moduleId
        {
            get { return _moduleId; }
            set { _moduleId = value; }
        }

        public Int32 useSecondTime
        {
            get { return _useSecondTime; }
            set { _useSecondTime = value; }
        }

        public Int64 exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        public List<ItemInfo> itemInfos
        {
            get { return _itemInfos; }
            set { _itemInfos = value; }
        }

        protected override bool writing()
        {
            this.writeLong(this.dungeonId);
            this.writeInt(this.moduleId);
            this.writeInt(this.useSecondTime);
            this.writeLong(this.exp);
            // The short cast limits the count that survives the round trip to 32767; a larger list
            // wraps, so 32768, for example, becomes -32768, and the reading loop then adds nothing
            // even though the beans were written.
            this.writeShort((short)itemInfos.Count);
            for (int _i = 0; _i < itemInfos.Count; _i++)
            {
                this.writeBean(itemInfos[_i]);
            }

            return true;
        }

        public override int getId()
        {
            return 700081;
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
            dungeonId = this.readLong();
            moduleId = this.readInt();
            useSecondTime = this.readInt();
            exp = this.readLong();
            int itemInfos_sz = this.readShort();
            // The loop index is a short, matching the width of the count read just above.
            for (short _i = 0; _i < itemInfos_sz; _i++)
            {
                itemInfos.Add(readBean<ItemInfo>());
            }

            return true;
        }
    }
}

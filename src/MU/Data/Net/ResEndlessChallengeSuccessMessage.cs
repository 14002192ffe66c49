/*
 * Encodes three integers, dungeonId, timeConsume and appraise, followed by a list of ItemInfo
 * beans whose length is written as a short ahead of the items. reading mirrors writing step for
 * step, so the count it reads tells the loop how many beans remain in the payload.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MU.Data.Net
{
    public class ResEndlessChallengeSuccessMessage : Message
    {
        private Int32 _dungeonId;
        private Int32 _timeConsume;
        private Int32 _appraise;
        /// <summary>
        /// Initialized empty, so a message that never had items still writes a count of 0 and no
        /// beans.
        /// </summary>
        private List<ItemInfo> _dropInfo = new List<ItemInfo>();

        public ResEndlessChallengeSuccessMessage()
        {
        }

        public Int32 dungeonId
        {
            get { return _dungeonId; }
            set { _dungeonId = value; }
        }

        public Int32 timeConsume
        {
            get { return _timeConsume; }
            set { _timeConsume = value; }
        }

        public Int32 appraise
        {
            get { return _appraise; }
            set { _appraise = value; }
        }

        public List<ItemInfo> dropInfo
        {
            get { return _dropInfo; }
            set { _dropInfo = value; }
        }

        protected override bool writing()
        {
            this.writeInt(this.dungeonId);
            this.writeInt(this.timeConsume);
            this.writeInt(this.appraise);
            this.writeShort((short)dropInfo.Count);
            for (int _i = 0; _i < dropInfo.Count; _i++)
            {
                this.writeBean(dropInfo[_i]);
            }

            return true;
        }

        public override int getId()
        {
            return 701202;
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
            dungeonId = this.readInt();
            timeConsume = this.readInt();
            appraise = this.readInt();
            // The count comes first; a count of 3, for example, runs the loop for three readBean
            // calls and then stops, which ends the payload.
            int dropInfo_sz = this.readShort();
            for (short _i = 0; _i < dropInfo_sz; _i++)
            {
                dropInfo.Add(readBean<ItemInfo>());
            }

            return true;
        }
    }
}

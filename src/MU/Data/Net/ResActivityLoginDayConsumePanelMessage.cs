/*
 * Carries a daily-consume activity panel: an activity id, the seconds left, current and needed
 * progress, a list of ItemInfo rewards and a status byte. writing sends the four ints, a short
 * count with the beans, and then the status byte. reading follows that path and appends the beans
 * to the list already held. getId returns the constant, and getQueue and getServer return null.
 */
using System.Collections.Generic;
using System;

namespace MU.Data.Net
{
    public class ResActivityLoginDayConsumePanelMessage : Message
    {
        // ---------------------------------------
        private int _activityId;
        private int _leftSeconds;
        private int _curConsume;
        private int _needConsume;
        private List<ItemInfo> _awardInfo = new List<ItemInfo>();
        /// <summary>
        /// 状态，0=未达成 1=可领取 2=已经领取
        /// </summary>
        private byte _status;

        //----------------------------------------
        public ResActivityLoginDayConsumePanelMessage()
        {

        }

        /// <summary>
        /// 189 每日充值，198 每日消耗，197 每日返利，186 每日寻宝，199 每日累充，207:每日消耗砖石
        /// </summary>
        public int activityId
        {
            get { return _activityId; }
            set { _activityId = value; }
        }

        public int leftSeconds
        {
            get { return _leftSeconds; }
            set { _leftSeconds = value; }
        }

        /// <summary>
        /// 当前进度
        /// </summary>
        public int curConsume
        {
            get { return _curConsume; }
            set { _curConsume = value; }
        }

        /// <summary>
        /// 总进度
        /// </summary>
        public int needConsume
        {
            get { return _needConsume; }
            set { _needConsume = value; }
        }

        public List<ItemInfo> awardInfo
        {
            get { return _awardInfo; }
            set { _awardInfo = value; }
        }

        public byte status
        {
            get { return _status; }
            set { _status = value; }
        }

        //------------------------------------------
        protected override bool writing()
        {
            writeInt(activityId);
            writeInt(leftSeconds);
            // curConsume and needConsume travel as two separate ints, for example 30 and 100.
            // Nothing here compares them or derives status from them; status arrives as its own
            // byte.
            writeInt(curConsume);
            writeInt(needConsume);
            // The reward list sits between the ints and status, so its count also tells reading
            // where the status byte begins.
            writeShort(awardInfo.Count);
            for (int i = 0; i < awardInfo.Count; i++)
            {
            writeBean(awardInfo[i]);
            }
            // status is written after every award bean, so any change to the bean encoding shifts
            // where this byte is read.
            writeByte(status);
            return true;
        }

        public override int getId()
        {	//122201
            return 122201;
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
            activityId = readInt();
            leftSeconds = readInt();
            curConsume = readInt();
            needConsume = readInt();
            // With a count of 0 no beans are read and the next byte is taken as status straight
            // away.
            int awardInfoSize=readShort();
            for (int i=0;i<awardInfoSize;i++)
            {
                awardInfo.Add(readBean<ItemInfo>());
            }
            status = readByte();
            return true;
        }
    }
}

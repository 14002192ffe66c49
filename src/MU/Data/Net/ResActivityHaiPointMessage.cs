/*
 * Carries a point total, two bean lists for rewards and points, and a display string. writing
 * sends the int, then each list as a short count followed by its beans, then the string. reading
 * mirrors that path, appending HaiRewardInfo and HaiPointInfo beans to the lists already held.
 * getId returns the constant, and getQueue and getServer return null.
 */
using System.Collections.Generic;
using System;

namespace MU.Data.Net
{
    public class ResActivityHaiPointMessage : Message
    {
        // ---------------------------------------
        private int _totalPoint;
        private List<HaiRewardInfo> _rewardList = new List<HaiRewardInfo>();
        private List<HaiPointInfo> _pointList = new List<HaiPointInfo>();
        private string _itemsShow;

        //----------------------------------------
        public ResActivityHaiPointMessage()
        {

        }

        public int totalPoint
        {
            get { return _totalPoint; }
            set { _totalPoint = value; }
        }

        public List<HaiRewardInfo> rewardList
        {
            get { return _rewardList; }
            set { _rewardList = value; }
        }

        public List<HaiPointInfo> pointList
        {
            get { return _pointList; }
            set { _pointList = value; }
        }

        public string itemsShow
        {
            get { return _itemsShow; }
            set { _itemsShow = value; }
        }

        //------------------------------------------
        protected override bool writing()
        {
            writeInt(totalPoint);
            // rewardList is sent before pointList. Each list has its own count, so either one can
            // be empty on its own: an empty rewardList writes just a count of 0.
            writeShort(rewardList.Count);
            for (int i = 0; i < rewardList.Count; i++)
            {
            writeBean(rewardList[i]);
            }
            writeShort(pointList.Count);
            for (int i = 0; i < pointList.Count; i++)
            {
            writeBean(pointList[i]);
            }
            writeString(itemsShow);
            return true;
        }

        public override int getId()
        {	//700099
            return 700099;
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
            totalPoint = readInt();
            int rewardListSize=readShort();
            for (int i=0;i<rewardListSize;i++)
            {
                rewardList.Add(readBean<HaiRewardInfo>());
            }
            // This count is read only after every reward bean has been decoded. It tells how many
            // HaiPointInfo beans follow.
            int pointListSize=readShort();
            for (int i=0;i<pointListSize;i++)
            {
                pointList.Add(readBean<HaiPointInfo>());
            }
            // The string comes after both lists, so it can be read only once both loops have
            // consumed their entries.
            itemsShow = readString();
            return true;
        }
    }
}

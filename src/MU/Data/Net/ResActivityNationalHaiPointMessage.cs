/*
 * Carries an activity id, a point total, two bean lists, an itemsShow string and a remain counter,
 * and serializes them with the base Message helpers. Each list is written as a short count
 * followed by that many beans, and reading rebuilds it by reading the count and appending that
 * many beans. writing and reading walk the fields in identical order, so any added field must go
 * at the same position in both.
 */
using System.Collections.Generic;
using System;
namespace MU.Data.Net
{
    public class ResActivityNationalHaiPointMessage : Message 
    {
        private int _activityId;

        private int _totalPoint;

        /// <summary>
        /// Starts as an empty list so writing can take Count without a null check; assigning null
        /// through the setter would make writing throw.
        /// </summary>
        private List<NationalHaiRewardInfo> _rewardList = new List<NationalHaiRewardInfo>();

        private List<NationalHaiPointInfo> _pointList = new List<NationalHaiPointInfo>();

        private string _itemsShow;

        private int _remain;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ResActivityNationalHaiPointMessage()
        {
        }

        public int activityId
        {
            get { return _activityId; }
            set
            {
                _activityId = value;
            }
        }

        public int totalPoint
        {
            get { return _totalPoint; }
            set
            {
                _totalPoint = value;
            }
        }

        public List<NationalHaiRewardInfo> rewardList
        {
            get { return _rewardList; }
            set
            {
                _rewardList = value;
            }
        }

        public List<NationalHaiPointInfo> pointList
        {
            get { return _pointList; }
            set
            {
                _pointList = value;
            }
        }

        public string itemsShow
        {
            get { return _itemsShow; }
            set
            {
                _itemsShow = value;
            }
        }

        public int remain
        {
            get { return _remain; }
            set
            {
                _remain = value;
            }
        }

        protected override bool writing()
        {
            this.writeInt(this.activityId);
            this.writeInt(this.totalPoint);
            // This is the length prefix for rewardList. For two rewards the output is the count 2
            // followed by two beans, and then the pointList block starts.
            this.writeShort(this.rewardList.Count);
            for (int idx63=0;idx63<this.rewardList.Count;idx63++)
            {
                this.writeBean(this.rewardList[idx63]);
            }
            this.writeShort(this.pointList.Count);
            for (int idx64=0;idx64<this.pointList.Count;idx64++)
            {
                this.writeBean(this.pointList[idx64]);
            }
            this.writeString(this.itemsShow);
            this.writeInt(this.remain);

            return true;
        }

        /// <summary>
        /// Returns a constant id, identical for every instance.
        /// </summary>
        public override int getId()
        {
            return 700136;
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
            this.activityId = this.readInt();
            this.totalPoint = this.readInt();
            // Reading appends to the existing lists rather than replacing them, so it is meant for
            // a freshly constructed instance whose lists are still empty.
            int idx65 = this.readShort();
            for (int idx66 = 0; idx66<idx65; idx66++)
            {
                this.rewardList.Add(this.readBean<NationalHaiRewardInfo>());
            }
            int idx67 = this.readShort();
            for (int idx68 = 0; idx68<idx67; idx68++)
            {
                this.pointList.Add(this.readBean<NationalHaiPointInfo>());
            }
            this.itemsShow = this.readString();
            this.remain = this.readInt();

            return true;
        }
    }

}

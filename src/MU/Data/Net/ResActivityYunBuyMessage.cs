/*
 * Holds a large snapshot of an activity: ids, prices, three long time values, counters, three
 * status bytes, two reward strings and three bean lists. writing emits every field in declaration
 * order, and reading consumes them in the very same order. Lists are length-prefixed with a short
 * count followed by their beans, and reading appends that many beans to the lists already present.
 * Scalar types matter as much as order: an int, long or byte written at one position must be read
 * with the matching reader at that position.
 */
using System.Collections.Generic;
using System;
namespace MU.Data.Net
{
    public class ResActivityYunBuyMessage : Message 
    {
        private int _activityId;

        private int _bigRewardNum;

        private int _price;

        private int _priceClient;

        private long _endTime;

        private long _rewardTime;

        private int _buyCount;

        private long _unlimitedTime;

        /// <summary>
        /// rewardStatus, openRewardStatus and hasBigReward are bytes, so each holds 0 to 255 and
        /// takes a byte slot rather than an int slot.
        /// </summary>
        private byte _rewardStatus;

        private int _participateCount;

        private int _surplusCount;

        /// <summary>
        /// partakePlayer and bigRewardPlayer share the YunBuyCount bean type but occupy separate
        /// positions in the layout. Swapping them in only one method would silently exchange their
        /// contents.
        /// </summary>
        private List<YunBuyCount> _partakePlayer = new List<YunBuyCount>();

        private string _bigReward;

        private string _commonReward;

        private byte _openRewardStatus;

        private int _selfSurplusCount;

        private List<YunBuyCount> _bigRewardPlayer = new List<YunBuyCount>();

        /// <summary>
        /// Starts empty like the other lists. writing reads Count on every list, so none of them
        /// may be set to null.
        /// </summary>
        private List<ItemInfo> _selfReward = new List<ItemInfo>();

        private byte _hasBigReward;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ResActivityYunBuyMessage()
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

        public int bigRewardNum
        {
            get { return _bigRewardNum; }
            set
            {
                _bigRewardNum = value;
            }
        }

        public int price
        {
            get { return _price; }
            set
            {
                _price = value;
            }
        }

        public int priceClient
        {
            get { return _priceClient; }
            set
            {
                _priceClient = value;
            }
        }

        public long endTime
        {
            get { return _endTime; }
            set
            {
                _endTime = value;
            }
        }

        public long rewardTime
        {
            get { return _rewardTime; }
            set
            {
                _rewardTime = value;
            }
        }

        public int buyCount
        {
            get { return _buyCount; }
            set
            {
                _buyCount = value;
            }
        }

        public long unlimitedTime
        {
            get { return _unlimitedTime; }
            set
            {
                _unlimitedTime = value;
            }
        }

        public byte rewardStatus
        {
            get { return _rewardStatus; }
            set
            {
                _rewardStatus = value;
            }
        }

        public int participateCount
        {
            get { return _participateCount; }
            set
            {
                _participateCount = value;
            }
        }

        public int surplusCount
        {
            get { return _surplusCount; }
            set
            {
                _surplusCount = value;
            }
        }

        public List<YunBuyCount> partakePlayer
        {
            get { return _partakePlayer; }
            set
            {
                _partakePlayer = value;
            }
        }

        public string bigReward
        {
            get { return _bigReward; }
            set
            {
                _bigReward = value;
            }
        }

        public string commonReward
        {
            get { return _commonReward; }
            set
            {
                _commonReward = value;
            }
        }

        public byte openRewardStatus
        {
            get { return _openRewardStatus; }
            set
            {
                _openRewardStatus = value;
            }
        }

        public int selfSurplusCount
        {
            get { return _selfSurplusCount; }
            set
            {
                _selfSurplusCount = value;
            }
        }

        public List<YunBuyCount> bigRewardPlayer
        {
            get { return _bigRewardPlayer; }
            set
            {
                _bigRewardPlayer = value;
            }
        }

        public List<ItemInfo> selfReward
        {
            get { return _selfReward; }
            set
            {
                _selfReward = value;
            }
        }

        public byte hasBigReward
        {
            get { return _hasBigReward; }
            set
            {
                _hasBigReward = value;
            }
        }

        /// <summary>
        /// The layout is four ints, two longs, an int, a long, a byte, two ints, the partakePlayer
        /// list, two strings, a byte, an int, the bigRewardPlayer list, the selfReward list and a
        /// final byte.
        /// </summary>
        protected override bool writing()
        {
            this.writeInt(this.activityId);
            this.writeInt(this.bigRewardNum);
            this.writeInt(this.price);
            this.writeInt(this.priceClient);
            this.writeLong(this.endTime);
            this.writeLong(this.rewardTime);
            this.writeInt(this.buyCount);
            this.writeLong(this.unlimitedTime);
            this.writeByte(this.rewardStatus);
            this.writeInt(this.participateCount);
            this.writeInt(this.surplusCount);
            // For example, with three partakePlayer entries this writes count 3 and three beans
            // before bigReward; with no entries it writes just 0.
            this.writeShort(this.partakePlayer.Count);
            for (int idx84=0;idx84<this.partakePlayer.Count;idx84++)
            {
                this.writeBean(this.partakePlayer[idx84]);
            }
            this.writeString(this.bigReward);
            this.writeString(this.commonReward);
            this.writeByte(this.openRewardStatus);
            this.writeInt(this.selfSurplusCount);
            // bigRewardPlayer and selfReward follow each other directly, so the reader relies on
            // the first count to know where the selfReward count begins.
            this.writeShort(this.bigRewardPlayer.Count);
            for (int idx85=0;idx85<this.bigRewardPlayer.Count;idx85++)
            {
                this.writeBean(this.bigRewardPlayer[idx85]);
            }
            this.writeShort(this.selfReward.Count);
            for (int idx86=0;idx86<this.selfReward.Count;idx86++)
            {
                this.writeBean(this.selfReward[idx86]);
            }
            // hasBigReward comes last, after all list entries, and can only be read once every
            // earlier list has been fully consumed.
            this.writeByte(this.hasBigReward);

            return true;
        }

        public override int getId()
        {
            return 700116;
        }

        public string getQueue()
        {
            return null;
        }

        public string getServer()
        {
            return null;
        }

        /// <summary>
        /// Must run on an instance whose lists are empty, because entries are appended. The read
        /// order exactly mirrors writing.
        /// </summary>
        protected override bool reading()
        {
            this.activityId = this.readInt();
            this.bigRewardNum = this.readInt();
            this.price = this.readInt();
            this.priceClient = this.readInt();
            this.endTime = this.readLong();
            this.rewardTime = this.readLong();
            this.buyCount = this.readInt();
            this.unlimitedTime = this.readLong();
            this.rewardStatus = this.readByte();
            this.participateCount = this.readInt();
            this.surplusCount = this.readInt();
            // The short count read here fixes how many YunBuyCount beans are taken before the two
            // reward strings.
            int idx87 = this.readShort();
            for (int idx88 = 0; idx88<idx87; idx88++)
            {
                this.partakePlayer.Add(this.readBean<YunBuyCount>());
            }
            this.bigReward = this.readString();
            this.commonReward = this.readString();
            this.openRewardStatus = this.readByte();
            this.selfSurplusCount = this.readInt();
            int idx89 = this.readShort();
            for (int idx90 = 0; idx90<idx89; idx90++)
            {
                this.bigRewardPlayer.Add(this.readBean<YunBuyCount>());
            }
            // selfReward entries are read as ItemInfo beans, matching the type that writing uses
            // for this list.
            int idx91 = this.readShort();
            for (int idx92 = 0; idx92<idx91; idx92++)
            {
                this.selfReward.Add(this.readBean<ItemInfo>());
            }
            // Reads the final byte; nothing follows it in the layout.
            this.hasBigReward = this.readByte();

            return true;
        }
    }

}

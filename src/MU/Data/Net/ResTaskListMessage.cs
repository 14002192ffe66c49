/*
 * Response message with the full task snapshot under id 120101. It carries the daily counters, the
 * banner ring counters and two reward flags, then two length-prefixed lists of nested beans, daily
 * tasks before main tasks. writing emits the scalars in declaration order, then for each list a
 * writeShort count followed by each element through writeBean. reading mirrors this and uses each
 * count to decide how many beans to read before moving on. The main-task list starts only after
 * the last daily bean, so any change to DailyTaskInfo's layout shifts everything after it.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{  
    public class ResTaskListMessage : Message
    {
        private int _dailyTaskAcceptedCount;

        /// <summary>
        /// 当天已经接受的任务
        /// </summary>
        public int dailyTaskAcceptedCount
        {
            get { return _dailyTaskAcceptedCount;}
            set { _dailyTaskAcceptedCount= value;}
        }

        private byte _ring;

        /// <summary>
        /// 轮
        /// </summary>
        public byte ring
        {
            get { return _ring;}
            set { _ring= value;}
        }

        private byte _currIndexInRing;

        /// <summary>
        /// 当前一轮中的位置(从1开始)
        /// </summary>
        public byte currIndexInRing
        {
            get { return _currIndexInRing;}
            set { _currIndexInRing= value;}
        }

        private int _bannerTaskAcceptedCount;

        /// <summary>
        /// 跑环接受数量
        /// </summary>
        public int bannerTaskAcceptedCount
        {
            get { return _bannerTaskAcceptedCount;}
            set { _bannerTaskAcceptedCount= value;}
        }

        private byte _bannerRing;

        /// <summary>
        /// 跑环轮数
        /// </summary>
        public byte bannerRing
        {
            get { return _bannerRing;}
            set { _bannerRing= value;}
        }

        private byte _currIndexInBannerRing;

        public byte currIndexInBannerRing
        {
            get { return _currIndexInBannerRing;}
            set { _currIndexInBannerRing= value;}
        }

        private bool _hasDailyExtraReward;

        /// <summary>
        /// 是否已经领取每日额外奖励
        /// </summary>
        public bool hasDailyExtraReward
        {
            get { return _hasDailyExtraReward;}
            set { _hasDailyExtraReward= value;}
        }

        private bool _hasBannerExtraReward;

        /// <summary>
        /// 是否已经领取跑环额外奖励
        /// </summary>
        public bool hasBannerExtraReward
        {
            get { return _hasBannerExtraReward;}
            set { _hasBannerExtraReward= value;}
        }

        /// <summary>
        /// Starts as an empty list. reading appends to it rather than replacing it.
        /// </summary>
        private List<DailyTaskInfo> _dailyTask = new List<DailyTaskInfo>();

        /// <summary>
        /// 接受中的每日任务
        /// </summary>
        public List<DailyTaskInfo> dailyTask
        {
            get { return _dailyTask;}
            set { _dailyTask= value;}
        }

        private List<MainTaskInfo> _mainTask = new List<MainTaskInfo>();

        /// <summary>
        /// 主线任务
        /// </summary>
        public List<MainTaskInfo> mainTask
        {
            get { return _mainTask;}
            set { _mainTask= value;}
        }

        /// <summary>
        /// The scalars come first: an int, byte, byte group for the daily ring, then the same int,
        /// byte, byte pattern for the banner ring, then the two bools.
        /// </summary>
        protected override bool writing()
        {
            writeInt(dailyTaskAcceptedCount);
            writeByte(ring);
            writeByte(currIndexInRing);
            writeInt(bannerTaskAcceptedCount);
            writeByte(bannerRing);
            writeByte(currIndexInBannerRing);
            writeBool(hasDailyExtraReward);
            writeBool(hasBannerExtraReward);
            // Each list is prefixed by its Count, so an empty list writes only the count 0 and no
            // beans. A null list throws when Count is read.
            writeShort(dailyTask.Count);
            for(int i= 0; i < dailyTask.Count; i++)
            {
                writeBean(dailyTask[i]);
            }
            // The second count follows the last daily bean. With two daily tasks and one main
            // task, the stream reads count 2, bean, bean, count 1, bean.
            writeShort(mainTask.Count);
            for(int i= 0; i < mainTask.Count; i++)
            {
                writeBean(mainTask[i]);
            }
            return true;
        }

		public override int getId()
		{
		    return 120101;
		}

		public string getQueue() {
		    return null;
		}

		public string getServer() {
		    return null;
		}

		protected override bool reading()
		{
		    dailyTaskAcceptedCount = readInt();
		    ring = readByte();
		    currIndexInRing = readByte();
		    bannerTaskAcceptedCount = readInt();
		    bannerRing = readByte();
		    currIndexInBannerRing = readByte();
		    hasDailyExtraReward = readBool();
		    hasBannerExtraReward = readBool();
		    // The count read here bounds the loop. A count of 0 skips the loop and goes straight
		    // to the main-task count.
		    int ___dailyTaskLen12 = readShort();
		    for(int i = 0; i < ___dailyTaskLen12; i++)
		    {
		        dailyTask.Add(this.readBean<DailyTaskInfo>());
		    }
		    int ___mainTaskLen13 = readShort();
		    for(int i = 0; i < ___mainTaskLen13; i++)
		    {
		        // Main-task beans are appended only after the daily list is fully consumed,
		        // matching the order in writing.
		        mainTask.Add(this.readBean<MainTaskInfo>());
		    }
		    return true;
		}
    }
}

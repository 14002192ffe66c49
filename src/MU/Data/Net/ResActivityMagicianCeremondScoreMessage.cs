/*
 * A network message that carries reward, score, remaining-time and day values, plus a list of
 * ScoreGainInfo beans. writing and reading walk the same fixed field order, so each side can
 * decode what the other produced. Both lists start empty and are filled in place while reading.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    public class ResActivityMagicianCeremondScoreMessage : Message
    {
        /// <summary>
        /// Starts as an empty list rather than null because writing reads Count directly and
        /// reading calls Add on it. Assigning null through the setter makes either call throw.
        /// </summary>
        private List<byte> _alreadyGettedReward = new List<byte>();

        private int _score;

        private List<ScoreGainInfo> _scoreGainInfos = new List<ScoreGainInfo>();

        private int _leftTime;

        private int _currentDayNum;

        private string _q_itemShow;

        public ResActivityMagicianCeremondScoreMessage()
            : base()
        {
        }

        public List<byte> alreadyGettedReward
        {
            get
            {
                return this._alreadyGettedReward;
            }
            set
            {
                this._alreadyGettedReward = value;
            }
        }

        public int score
        {
            get
            {
                return this._score;
            }
            set
            {
                this._score = value;
            }
        }

        public List<ScoreGainInfo> scoreGainInfos
        {
            get
            {
                return this._scoreGainInfos;
            }
            set
            {
                this._scoreGainInfos = value;
            }
        }

        public int leftTime
        {
            get
            {
                return this._leftTime;
            }
            set
            {
                this._leftTime = value;
            }
        }

        public int currentDayNum
        {
            get
            {
                return this._currentDayNum;
            }
            set
            {
                this._currentDayNum = value;
            }
        }

        public string q_itemShow
        {
            get
            {
                return this._q_itemShow;
            }
            set
            {
                this._q_itemShow = value;
            }
        }

        /// <summary>
        /// Field order is the wire format: reward count as a short and then one byte per reward,
        /// then score, then info count as a short and then each bean, then leftTime, currentDayNum
        /// and the string. Reordering here without matching reading breaks decoding.
        /// </summary>
        protected override bool writing()
        {
            writeShort(this.alreadyGettedReward.Count);
            for (int i = 0; i < this.alreadyGettedReward.Count; i++)
            {
                writeByte(this.alreadyGettedReward[i]);
            }
            writeInt(this.score);
            writeShort(this.scoreGainInfos.Count);
            for (int j = 0; j < this.scoreGainInfos.Count; j++)
            {
                writeBean(this.scoreGainInfos[j]);
            }
            writeInt(this.leftTime);
            writeInt(this.currentDayNum);
            writeString(this.q_itemShow);
            return true;
        }

        public override int getId()
        {
            return 700104;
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
        /// Items are appended with Add, so reading into an instance whose lists already hold items
        /// adds to them rather than replacing them.
        /// </summary>
        protected override bool reading()
        {
            // The short count fixes how many single bytes follow. For example, a count of 2 reads
            // two bytes, and the next four-byte int becomes score.
            int alreadyGettedRewardCount = readShort();
            for (int i = 0; i < alreadyGettedRewardCount; i++)
            {
                this.alreadyGettedReward.Add(readByte());
            }
            this.score = readInt();
            // The second count comes after score, so the bean loop starts only once both the
            // reward bytes and score have been read.
            int scoreGainInfoCount = readShort();
            for (int j = 0; j < scoreGainInfoCount; j++)
            {
                this.scoreGainInfos.Add(this.readBean<ScoreGainInfo>());
            }
            this.leftTime = readInt();
            this.currentDayNum = readInt();
            this.q_itemShow = readString();
            return true;
        }
    }
}

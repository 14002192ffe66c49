/*
 * Carries one activity's award panel: the player's rank and rank value, a guild name, an activity
 * window given by two int timestamps, and a set of single-byte award states. writing and reading
 * walk through the fields in one fixed order, and only guildName has a variable length. getId
 * returns the message constant, and getQueue and getServer return null. Any new field has to go
 * into both methods at the same position.
 */
namespace MU.Data.Net
{
    public class ResActivityAwardPanelMessage : Message
    {
        // ---------------------------------------
        private int _activityId;
        private int _myRank;
        private string _guildName;
        private long _myRankValue;
        /// <summary>
        /// 0、1、2、3、4 无法领取、可领取、已领取
        /// </summary>
        private byte _normalAward;
        private int _startTimestamp;
        private int _endTimestamp;
        private byte _rankAward;
        private byte _presidentAward;
        private byte _memberAward;
        private byte _enterAward;

        //----------------------------------------
        public ResActivityAwardPanelMessage()
        {

        }

        public int activityId
        {
            get { return _activityId; }
            set { _activityId = value; }
        }

        /// <summary>
        /// 在排名中第几名，-1为未上榜
        /// </summary>
        public int myRank
        {
            get { return _myRank; }
            set { _myRank = value; }
        }

        public string guildName
        {
            get { return _guildName; }
            set { _guildName = value; }
        }

        public long myRankValue
        {
            get { return _myRankValue; }
            set { _myRankValue = value; }
        }

        public byte normalAward
        {
            get { return _normalAward; }
            set { _normalAward = value; }
        }

        public int startTimestamp
        {
            get { return _startTimestamp; }
            set { _startTimestamp = value; }
        }

        public int endTimestamp
        {
            get { return _endTimestamp; }
            set { _endTimestamp = value; }
        }

        public byte rankAward
        {
            get { return _rankAward; }
            set { _rankAward = value; }
        }

        public byte presidentAward
        {
            get { return _presidentAward; }
            set { _presidentAward = value; }
        }

        public byte memberAward
        {
            get { return _memberAward; }
            set { _memberAward = value; }
        }

        public byte enterAward
        {
            get { return _enterAward; }
            set { _enterAward = value; }
        }

        //------------------------------------------
        protected override bool writing()
        {
            writeInt(activityId);
            // myRank is an int property but is sent through writeShort, and reading uses readShort
            // for it. The two sides agree on the short width, and the field takes that width on
            // the wire rather than a full int.
            writeShort(myRank);
            // guildName sits between fixed-width fields, so reading has to consume the whole
            // string before it reaches myRankValue.
            writeString(guildName);
            writeLong(myRankValue);
            writeByte(normalAward);
            writeInt(startTimestamp);
            writeInt(endTimestamp);
            // The four award states come after the timestamps as consecutive single bytes, in the
            // order rank, president, member, enter. Reordering them here without doing the same in
            // reading would swap the states between them.
            writeByte(rankAward);
            writeByte(presidentAward);
            writeByte(memberAward);
            writeByte(enterAward);
            return true;
        }

        public override int getId()
        {	//700015
            return 700015;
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
        /// Reads the eleven fields in exactly the order writing emits them. Every field has a fixed
        /// width except guildName, the third.
        /// </summary>
        protected override bool reading()
        {
            activityId = readInt();
            myRank = readShort();
            guildName = readString();
            myRankValue = readLong();
            normalAward = readByte();
            startTimestamp = readInt();
            endTimestamp = readInt();
            rankAward = readByte();
            presidentAward = readByte();
            memberAward = readByte();
            enterAward = readByte();
            return true;
        }
    }
}

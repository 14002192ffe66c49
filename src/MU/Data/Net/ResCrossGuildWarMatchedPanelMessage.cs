/*
 * Carries two matched war pairings for the guild panel. Each pairing has attacking and defending
 * guild names with their assist guild names, a score change, a reward string, the previous round
 * rank, a battle result and the own side. The second set repeats these fields with a 2 suffix.
 * Four shared fields follow: the reward flag, the activity status, the week-over bool and
 * myParty2. Writing and reading list all twenty-one fields in one fixed order, so a change to one
 * method must be made in the other in the same place.
 */
namespace MU.Data.Net
{
    /**
     * 砍杀令战盟界面返回
     **/
	public class ResCrossGuildWarMatchedPanelMessage : Message
	{
        /// <summary>
        /// The first pairing's four names are sent as strings in this order: attacker, attacker's
        /// assist, defender, defender's assist.
        /// </summary>
        private string _attackingGuildName;
        private string _attackingAssistGuildName;
        private string _defendingGuildName;
        private string _defendingAssistGuildName;
        /// <summary>
        /// This is a signed int, so a score loss arrives as a negative value with no separate sign
        /// flag.
        /// </summary>
        private int _gainScore;
        /// <summary>
        /// The reward is kept as the raw string. Nothing in this class splits it into item id and
        /// count, so any parsing happens where it is used.
        /// </summary>
        private string _rewards;
        private int _warOrder;
        private byte _battleResult;
        private byte _myParty;
        /// <summary>
        /// The second pairing starts here. Its fields mirror the first set, but on the wire
        /// rewards2 comes before gainScore2, and myParty2 is sent last, after matchOver.
        /// </summary>
        private string _attackingGuildName2;
        private string _attackingAssistGuildName2;
        private string _defendingGuildName2;
        private string _defendingAssistGuildName2;
        private string _rewards2;
        private int _gainScore2;
        private int _warOrder2;
        private byte _battleResult2;
        /// <summary>
        /// The shared fields start here. hasReward, activityStatus and matchOver belong to neither
        /// pairing.
        /// </summary>
        private byte _hasReward;
        private byte _activityStatus;
        /// <summary>
        /// This is the only bool field. It is sent with writeBool rather than as a byte flag like
        /// the others.
        /// </summary>
        private bool _matchOver;
        /// <summary>
        /// Belongs to the second pairing, even though it is declared and sent after the shared
        /// flags.
        /// </summary>
        private byte _myParty2;

        public ResCrossGuildWarMatchedPanelMessage()
		{
		}
		
		/** 进攻战盟名称 **/
		public string attackingGuildName
        {
            get { return _attackingGuildName; }
            set { _attackingGuildName = value; }
        }
		
		/** 进攻战盟联盟战盟名称 **/
		public string attackingAssistGuildName
        {
            get { return _attackingAssistGuildName; }
            set { _attackingAssistGuildName = value; }
        }
		
		/** 防御战盟名称 **/
		public string defendingGuildName
        {
            get { return _defendingGuildName; }
            set { _defendingGuildName = value; }
        }
		
		/** 防御战盟联盟战盟名称 **/
		public string defendingAssistGuildName
        {
            get { return _defendingAssistGuildName; }
            set { _defendingAssistGuildName = value; }
        }
		
		/** 本战盟获得积分(正数代表增加,负数代表减少) **/
		public int gainScore
        {
            get { return _gainScore; }
            set { _gainScore = value; }
        }
		
		/** 本战盟奖励(物品编号,数量) **/
		public string rewards
        {
            get { return _rewards; }
            set { _rewards = value; }
        }
		
		/** 上一回合战盟排名 **/
		public int warOrder
        {
            get { return _warOrder; }
            set { _warOrder = value; }
        }
		
		/** 每日23：00清零 进攻战盟战斗结果(0：胜利，1：失败) **/
		public byte battleResult
        {
            get { return _battleResult; }
            set { _battleResult = value; }
        }
		
		/** 我方位置(0：进攻方，1：防守方) **/
		public byte myParty
        {
            get { return _myParty; }
            set { _myParty = value; }
        }
		
		/** 进攻战盟名称2 **/
		public string attackingGuildName2
        {
            get { return _attackingGuildName2; }
            set { _attackingGuildName2 = value; }
        }
		
		/** 进攻联盟战盟名称2 **/
		public string attackingAssistGuildName2
        {
            get { return _attackingAssistGuildName2; }
            set { _attackingAssistGuildName2 = value; }
        }
		
		/** 防御战盟名称2 **/
		public string defendingGuildName2
        {
            get { return _defendingGuildName2; }
            set { _defendingGuildName2 = value; }
        }
		
		/** 防御联盟战盟名称2 **/
		public string defendingAssistGuildName2
        {
            get { return _defendingAssistGuildName2; }
            set { _defendingAssistGuildName2 = value; }
        }
		
		/** 本战盟奖励(物品编号,数量)2 **/
		public string rewards2
        {
            get { return _rewards2; }
            set { _rewards2 = value; }
        }
		
		/** 本战盟获得积分(正数代表增加,负数代表减少)2 **/
		public int gainScore2
        {
            get { return _gainScore2; }
            set { _gainScore2 = value; }
        }
		
		/** 上一回合战盟排名2 **/
		public int warOrder2
        {
            get { return _warOrder2; }
            set { _warOrder2 = value; }
        }
		
		/** 每日23：00清零 进攻战盟战斗结果(0：胜利，1：失败)2 **/
		public byte battleResult2
        {
            get { return _battleResult2; }
            set { _battleResult2 = value; }
        }
		
		/** 是否有可领取口令箱(0：没有，1：有) **/
		public byte hasReward
        {
            get { return _hasReward; }
            set { _hasReward = value; }
        }
		
		/** 活动状态(0:未开始,1:已开始 定时用) **/
		public byte activityStatus
        {
            get { return _activityStatus; }
            set { _activityStatus = value; }
        }
		
		/** 战盟本周匹配是否已经结束(true:已结束 false：未结束) **/
		public bool matchOver
        {
            get { return _matchOver; }
            set { _matchOver = value; }
        }
		
		/** 我方位置(0：进攻方，1：防守方)2 **/
		public byte myParty2
        {
            get { return _myParty2; }
            set { _myParty2 = value; }
        }

        protected override bool writing()
        {
            // Wire order: first-set names, gainScore, rewards, warOrder, battleResult, myParty;
            // then second-set names, rewards2, gainScore2, warOrder2, battleResult2; then
            // hasReward, activityStatus, matchOver, myParty2.
            writeString(attackingGuildName);
            writeString(attackingAssistGuildName);
            writeString(defendingGuildName);
            writeString(defendingAssistGuildName);
            writeInt(gainScore);
            writeString(rewards);
            writeInt(warOrder);
            writeByte(battleResult);
            writeByte(myParty);
            writeString(attackingGuildName2);
            writeString(attackingAssistGuildName2);
            writeString(defendingGuildName2);
            writeString(defendingAssistGuildName2);
            // Here the string comes before the int, the reverse of the first set. Swapping them to
            // look uniform would misread every field after them.
            writeString(rewards2);
            writeInt(gainScore2);
            writeInt(warOrder2);
            writeByte(battleResult2);
            writeByte(hasReward);
            writeByte(activityStatus);
            writeBool(matchOver);
            writeByte(myParty2);
            return true;
        }
/**with Getter**/
	    /** @inheritDoc **/
	    public override int getId()
	    {
            return 117203;
        }
        
        public string getQueue()
        {
            return null;
        }
        
        public string getServer()
        {
            return null;
        }
/**ENDWITH**/

	    protected override bool reading()
	    {
            // Reads match writing one to one. Each read consumes whatever follows the previous
            // one, so a single read out of place shifts every later value.
            attackingGuildName = readString();
            attackingAssistGuildName = readString();
            defendingGuildName = readString();
            defendingAssistGuildName = readString();
            gainScore = readInt();
            rewards = readString();
            warOrder = readInt();
            battleResult = readByte();
            myParty = readByte();
            attackingGuildName2 = readString();
            attackingAssistGuildName2 = readString();
            defendingGuildName2 = readString();
            defendingAssistGuildName2 = readString();
            // rewards2 is read before gainScore2, matching writing and not the first set's order.
            rewards2 = readString();
            gainScore2 = readInt();
            warOrder2 = readInt();
            battleResult2 = readByte();
            hasReward = readByte();
            activityStatus = readByte();
            // matchOver is read with readBool, pairing with writeBool. myParty2 then closes the
            // message as its last byte.
            matchOver = readBool();
            myParty2 = readByte();
            return true;
        }
        
	}
}

/*
 * Defines the binary wire layouts for several groups of client–server messages and the nested
 * records they carry. Each class has a writing method and a reading method that emit and consume
 * its fields in one fixed order, using the base class's width-specific write and read helpers.
 * Lists go out as a writeShort count followed by each element, and nested records go through
 * writeBean and readBean, so layouts compose recursively. Message subclasses also report a
 * constant id through getId, while Bean subclasses only appear inside other payloads. Reading gets
 * no field tags or lengths beyond the list counts, so writing and reading of a class must change
 * together.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    /// <summary>
    /// Response carrying two independent lists: PuppetScoreInfo records, then PuppetRewardCount
    /// id/count pairs. The reward list is always encoded first, and a reader depends on that order
    /// to know which count prefix belongs to which list.
    /// </summary>
    public class ResPuppetScoreMessage : Message
    {
        /// <summary>
        /// Both list fields start as empty lists, so reading can call Add without a null check, and
        /// writing a freshly built instance emits two zero counts.
        /// </summary>
        private List<PuppetScoreInfo> _rewards = new List<PuppetScoreInfo>();
        private List<PuppetRewardCount> _counts = new List<PuppetRewardCount>();
        public ResPuppetScoreMessage()
        {
            
        }
        /// <summary>
        /// The setter stores the caller's list reference as is, without copying it, so later
        /// changes made through that reference show up the next time writing runs.
        /// </summary>
        public List<PuppetScoreInfo> rewards
        {
            get
            {
                return _rewards;
            }
            set
            {
                _rewards = value;
            }
        }
        public List<PuppetRewardCount> counts
        {
            get
            {
                return _counts;
            }
            set
            {
                _counts = value;
            }
        }
        /// <summary>
        /// Example: with two rewards and one count entry, the body is a short 2, two
        /// PuppetScoreInfo beans, a short 1 and one PuppetRewardCount bean. With both lists empty
        /// it is just two zero shorts.
        /// </summary>
        protected override bool writing()
        {
            // The count has to come before the elements because reading sizes its loop from this
            // value alone. Nothing marks where one bean ends and the next begins.
            writeShort(rewards.Count);
            for(int i=0;i<rewards.Count;i++){
                writeBean(rewards[i]);
            }
            writeShort(counts.Count);
            for(int i=0;i<counts.Count;i++){
                writeBean(counts[i]);
            }
            return true;
        }
        /// <summary>
        /// Returns a fixed id that no other class in this code uses. Neither writing nor reading
        /// uses it, so the id is not part of the body laid out below.
        /// </summary>
        public override int getId()
        {
            return 122402;
        }
        /// <summary>
        /// Like getServer, this is a plain public method, not an override. It returns null here and
        /// in every other message class in this code.
        /// </summary>
        public string getQueue()
        {
            return null;
        }
        public string getServer()
        {
            return null;
        }
        /// <summary>
        /// Mirrors writing step for step. Because elements are appended with Add to whatever the
        /// lists already hold, reading twice into the same instance accumulates entries instead of
        /// replacing them.
        /// </summary>
        protected override bool reading()
        {
            // A count of zero skips the loop and leaves the list as it was. The counts list's
            // prefix is read only after every reward bean has been consumed.
            int rewards_size = readShort();
            for(int i=0;i<rewards_size;i++){
                this.rewards.Add(this.readBean<PuppetScoreInfo>());
            }
            int counts_size = readShort();
            for(int i=0;i<counts_size;i++){
                this.counts.Add(this.readBean<PuppetRewardCount>());
            }
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Response whose whole body is one status byte. Its values are limited to 0–255 by the byte
    /// type, and this code gives them no meaning.
    /// </summary>
    public class ResPuppetStatusMessage : Message
    {
        private byte _status;
        public ResPuppetStatusMessage()
        {
            
        }
        public byte status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
            }
        }
        /// <summary>
        /// The body is exactly one byte, and reading takes back that same single byte.
        /// </summary>
        protected override bool writing()
        {
            writeByte(status);
            return true;
        }
        public override int getId()
        {
            return 122406;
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
            this.status = readByte();
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Record with six scalar fields followed by a list of PuppetRewardCount items, which are
    /// encoded as a short count and then each pair.
    /// </summary>
    public class PuppetProfit : Bean
    {
        private int _id;
        /// <summary>
        /// exp, soulExp, sp and shield are longs written with writeLong, while id and money are
        /// ints written with writeInt. A reader must use the same widths in the same positions, or
        /// every later field shifts.
        /// </summary>
        private long _exp;
        private long _soulExp;
        private long _sp;
        private long _shield;
        private int _money;
        private List<PuppetRewardCount> _items = new List<PuppetRewardCount>();
        public PuppetProfit()
        {
            
        }
        public int id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        public long exp
        {
            get
            {
                return _exp;
            }
            set
            {
                _exp = value;
            }
        }
        public long soulExp
        {
            get
            {
                return _soulExp;
            }
            set
            {
                _soulExp = value;
            }
        }
        public long sp
        {
            get
            {
                return _sp;
            }
            set
            {
                _sp = value;
            }
        }
        public long shield
        {
            get
            {
                return _shield;
            }
            set
            {
                _shield = value;
            }
        }
        public int money
        {
            get
            {
                return _money;
            }
            set
            {
                _money = value;
            }
        }
        public List<PuppetRewardCount> items
        {
            get
            {
                return _items;
            }
            set
            {
                _items = value;
            }
        }
        /// <summary>
        /// Order is id, exp, soulExp, sp, shield, money, item count, items. Example: with one item
        /// {id 5, count 3}, the body ends with a short 1, then int 5 and int 3 from that item's own
        /// writing.
        /// </summary>
        protected override bool writing()
        {
            writeInt(id);
            writeLong(exp);
            writeLong(soulExp);
            writeLong(sp);
            writeLong(shield);
            writeInt(money);
            writeShort(items.Count);
            for(int i=0;i<items.Count;i++){
                writeBean(items[i]);
            }
            return true;
        }
        /// <summary>
        /// Reads the scalars in exactly the order writing emitted them, then appends items to the
        /// existing list, so a reused instance keeps its old items as well.
        /// </summary>
        protected override bool reading()
        {
            this.id = readInt();
            this.exp = readLong();
            this.soulExp = readLong();
            this.sp = readLong();
            this.shield = readLong();
            this.money = readInt();
            // The short prefix decides how many PuppetRewardCount beans follow. Each bean takes
            // two ints, per that class's reading.
            int items_size = readShort();
            for(int i=0;i<items_size;i++){
                this.items.Add(this.readBean<PuppetRewardCount>());
            }
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Generic pair of two ints, id then count. It serves as the element type of
    /// ResPuppetScoreMessage.counts, PuppetProfit.items, and both lists of PuppetSpecialProfit.
    /// </summary>
    public class PuppetRewardCount : Bean
    {
        private int _id;
        private int _count;
        public PuppetRewardCount()
        {
            
        }
        public int id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        public int count
        {
            get
            {
                return _count;
            }
            set
            {
                _count = value;
            }
        }
        /// <summary>
        /// Always two ints, so each element of any list of these pairs takes a fixed amount of
        /// space after the list's short count.
        /// </summary>
        protected override bool writing()
        {
            writeInt(id);
            writeInt(count);
            return true;
        }
        protected override bool reading()
        {
            this.id = readInt();
            this.count = readInt();
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Record with an int rewardId and a long time, followed by two PuppetRewardCount lists, npcs
    /// then monsters. Each list has its own short count prefix.
    /// </summary>
    public class PuppetSpecialProfit : Bean
    {
        private int _rewardId;
        private long _time;
        private List<PuppetRewardCount> _npcs = new List<PuppetRewardCount>();
        private List<PuppetRewardCount> _monsters = new List<PuppetRewardCount>();
        public PuppetSpecialProfit()
        {
            
        }
        public int rewardId
        {
            get
            {
                return _rewardId;
            }
            set
            {
                _rewardId = value;
            }
        }
        public long time
        {
            get
            {
                return _time;
            }
            set
            {
                _time = value;
            }
        }
        public List<PuppetRewardCount> npcs
        {
            get
            {
                return _npcs;
            }
            set
            {
                _npcs = value;
            }
        }
        public List<PuppetRewardCount> monsters
        {
            get
            {
                return _monsters;
            }
            set
            {
                _monsters = value;
            }
        }
        /// <summary>
        /// Example: with one npc entry and no monsters, the body is int rewardId, long time, short
        /// 1, one pair, then short 0 and nothing after it.
        /// </summary>
        protected override bool writing()
        {
            writeInt(rewardId);
            writeLong(time);
            writeShort(npcs.Count);
            for(int i=0;i<npcs.Count;i++){
                writeBean(npcs[i]);
            }
            writeShort(monsters.Count);
            for(int i=0;i<monsters.Count;i++){
                writeBean(monsters[i]);
            }
            return true;
        }
        /// <summary>
        /// The monsters count is read only after all npc beans are consumed. If PuppetRewardCount's
        /// layout changed, this count would be read from the wrong bytes.
        /// </summary>
        protected override bool reading()
        {
            this.rewardId = readInt();
            this.time = readLong();
            int npcs_size = readShort();
            for(int i=0;i<npcs_size;i++){
                this.npcs.Add(this.readBean<PuppetRewardCount>());
            }
            int monsters_size = readShort();
            for(int i=0;i<monsters_size;i++){
                this.monsters.Add(this.readBean<PuppetRewardCount>());
            }
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Shares PuppetSpecialProfit's leading rewardId int and time long, but ends with one int count
    /// instead of two lists, so its encoded size is always the same.
    /// </summary>
    public class PuppetSpecialProfitCount : Bean
    {
        private int _rewardId;
        private long _time;
        private int _count;
        public PuppetSpecialProfitCount()
        {
            
        }
        public int rewardId
        {
            get
            {
                return _rewardId;
            }
            set
            {
                _rewardId = value;
            }
        }
        public long time
        {
            get
            {
                return _time;
            }
            set
            {
                _time = value;
            }
        }
        public int count
        {
            get
            {
                return _count;
            }
            set
            {
                _count = value;
            }
        }
        /// <summary>
        /// Writes int, long, int, and reading takes them back in that same order.
        /// </summary>
        protected override bool writing()
        {
            writeInt(rewardId);
            writeLong(time);
            writeInt(count);
            return true;
        }
        protected override bool reading()
        {
            this.rewardId = readInt();
            this.time = readLong();
            this.count = readInt();
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// One phase entry of the donation panel, used as the element type of
    /// ResQixiDonatePanelMessage.phases. It ends with a received flag written as a bool.
    /// </summary>
    public class PhaseLiveness : Bean
    {
        private int _phase;
        private int _maxLiveness;
        private int _awardId;
        /// <summary>
        /// awards is carried as a single string through writeString and readString. Nothing in this
        /// class parses or splits it.
        /// </summary>
        private string _awards;
        private bool _received;
        public PhaseLiveness()
        {
            
        }
        public int phase
        {
            get
            {
                return _phase;
            }
            set
            {
                _phase = value;
            }
        }
        public int maxLiveness
        {
            get
            {
                return _maxLiveness;
            }
            set
            {
                _maxLiveness = value;
            }
        }
        public int awardId
        {
            get
            {
                return _awardId;
            }
            set
            {
                _awardId = value;
            }
        }
        public string awards
        {
            get
            {
                return _awards;
            }
            set
            {
                _awards = value;
            }
        }
        public bool received
        {
            get
            {
                return _received;
            }
            set
            {
                _received = value;
            }
        }
        /// <summary>
        /// Writes three ints, then the string, then the bool. The string sits in the middle, so the
        /// received flag can only be read after the string has been fully consumed.
        /// </summary>
        protected override bool writing()
        {
            writeInt(phase);
            writeInt(maxLiveness);
            writeInt(awardId);
            writeString(awards);
            writeBool(received);
            return true;
        }
        /// <summary>
        /// Reads the fields in the same five steps writing used, with no validation of phase or
        /// maxLiveness values.
        /// </summary>
        protected override bool reading()
        {
            this.phase = readInt();
            this.maxLiveness = readInt();
            this.awardId = readInt();
            this.awards = readString();
            this.received = readBool();
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Record with a playerName string, an int reward and a long recordTime. It is the element type
    /// of ResQixiShakeNoticeMessage.notices.
    /// </summary>
    public class ShakingNotice : Bean
    {
        private string _playerName;
        private int _reward;
        private long _recordTime;
        public ShakingNotice()
        {
            
        }
        public string playerName
        {
            get
            {
                return _playerName;
            }
            set
            {
                _playerName = value;
            }
        }
        public int reward
        {
            get
            {
                return _reward;
            }
            set
            {
                _reward = value;
            }
        }
        public long recordTime
        {
            get
            {
                return _recordTime;
            }
            set
            {
                _recordTime = value;
            }
        }
        /// <summary>
        /// Writes the variable-length string first, so the reward and recordTime positions depend
        /// on how readString consumes it.
        /// </summary>
        protected override bool writing()
        {
            writeString(playerName);
            writeInt(reward);
            writeLong(recordTime);
            return true;
        }
        protected override bool reading()
        {
            this.playerName = readString();
            this.reward = readInt();
            this.recordTime = readLong();
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Request with no fields. Both writing and reading do nothing and return true, so the body is
    /// empty and getId is the only thing that tells it apart from the other empty requests.
    /// </summary>
    public class ReqQixiBuyShakingMessage : Message
    {
        public ReqQixiBuyShakingMessage()
        {
            
        }
        protected override bool writing()
        {
            return true;
        }
        /// <summary>
        /// The Qixi request ids run from 141000 to 141006 and the response ids from 141200 to
        /// 141206. Each ReqQixi class here shares its name suffix with a ResQixi class whose id is
        /// exactly 200 higher.
        /// </summary>
        public override int getId()
        {
            return 141002;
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
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Request carrying a single int money value, written and read as one int.
    /// </summary>
    public class ReqQixiDonateMessage : Message
    {
        private int _money;
        public ReqQixiDonateMessage()
        {
            
        }
        public int money
        {
            get
            {
                return _money;
            }
            set
            {
                _money = value;
            }
        }
        /// <summary>
        /// The body is a single int. Negative or zero values are passed through unchanged, since
        /// there is no check.
        /// </summary>
        protected override bool writing()
        {
            writeInt(money);
            return true;
        }
        public override int getId()
        {
            return 141004;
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
            this.money = readInt();
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Another empty-bodied request, told apart only by its id. Its counterpart response carries
    /// the phase list and liveness totals.
    /// </summary>
    public class ReqQixiDonatePanelMessage : Message
    {
        public ReqQixiDonatePanelMessage()
        {
            
        }
        protected override bool writing()
        {
            return true;
        }
        public override int getId()
        {
            return 141003;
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
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Request carrying one int id. The matching response echoes an int id alongside a list of
    /// phase numbers.
    /// </summary>
    public class ReqQixiReceiveLivenessMessage : Message
    {
        private int _id;
        public ReqQixiReceiveLivenessMessage()
        {
            
        }
        public int id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        /// <summary>
        /// The body is one int, and reading takes it back into the same property.
        /// </summary>
        protected override bool writing()
        {
            writeInt(id);
            return true;
        }
        public override int getId()
        {
            return 141006;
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
            this.id = readInt();
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Empty-bodied request. The response with the same name suffix returns a list of ShakingNotice
    /// records.
    /// </summary>
    public class ReqQixiShakeNoticeMessage : Message
    {
        public ReqQixiShakeNoticeMessage()
        {
            
        }
        protected override bool writing()
        {
            return true;
        }
        public override int getId()
        {
            return 141005;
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
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Empty-bodied request. The response with the same name suffix returns an awardId and
    /// leftTimes.
    /// </summary>
    public class ReqQixiShakeTreeMessage : Message
    {
        public ReqQixiShakeTreeMessage()
        {
            
        }
        protected override bool writing()
        {
            return true;
        }
        public override int getId()
        {
            return 141001;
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
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Empty-bodied request, with the lowest id in the Qixi request range.
    /// </summary>
    public class ReqQixiShakingPanelMessage : Message
    {
        public ReqQixiShakingPanelMessage()
        {
            
        }
        protected override bool writing()
        {
            return true;
        }
        public override int getId()
        {
            return 141000;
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
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Response carrying only leftTimes as one int.
    /// </summary>
    public class ResQixiBuyShakingMessage : Message
    {
        private int _leftTimes;
        public ResQixiBuyShakingMessage()
        {
            
        }
        public int leftTimes
        {
            get
            {
                return _leftTimes;
            }
            set
            {
                _leftTimes = value;
            }
        }
        protected override bool writing()
        {
            writeInt(leftTimes);
            return true;
        }
        public override int getId()
        {
            return 141202;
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
            this.leftTimes = readInt();
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Response carrying only currLiveness as one int. Unlike the panel response, it has no
    /// maxLiveness or phase data.
    /// </summary>
    public class ResQixiDonateMessage : Message
    {
        private int _currLiveness;
        public ResQixiDonateMessage()
        {
            
        }
        public int currLiveness
        {
            get
            {
                return _currLiveness;
            }
            set
            {
                _currLiveness = value;
            }
        }
        protected override bool writing()
        {
            writeInt(currLiveness);
            return true;
        }
        public override int getId()
        {
            return 141204;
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
            this.currLiveness = readInt();
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Panel response that puts its phases list first, followed by currLiveness, maxLiveness and
    /// activityCloseTime. This list-before-scalars order is specific to this class and must be kept
    /// on both sides.
    /// </summary>
    public class ResQixiDonatePanelMessage : Message
    {
        private List<PhaseLiveness> _phases = new List<PhaseLiveness>();
        private int _currLiveness;
        private int _maxLiveness;
        private long _activityCloseTime;
        public ResQixiDonatePanelMessage()
        {
            
        }
        public List<PhaseLiveness> phases
        {
            get
            {
                return _phases;
            }
            set
            {
                _phases = value;
            }
        }
        public int currLiveness
        {
            get
            {
                return _currLiveness;
            }
            set
            {
                _currLiveness = value;
            }
        }
        public int maxLiveness
        {
            get
            {
                return _maxLiveness;
            }
            set
            {
                _maxLiveness = value;
            }
        }
        public long activityCloseTime
        {
            get
            {
                return _activityCloseTime;
            }
            set
            {
                _activityCloseTime = value;
            }
        }
        /// <summary>
        /// Example: with three phases the body is a short 3, three PhaseLiveness beans, two ints
        /// and a long. With no phases it starts with a short 0 and goes straight to the ints.
        /// </summary>
        protected override bool writing()
        {
            writeShort(phases.Count);
            for(int i=0;i<phases.Count;i++){
                writeBean(phases[i]);
            }
            writeInt(currLiveness);
            writeInt(maxLiveness);
            writeLong(activityCloseTime);
            return true;
        }
        public override int getId()
        {
            return 141203;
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
        /// The scalars are read only after every phase bean, each of which contains a string, has
        /// been consumed, so their positions depend on the phase data read before them.
        /// </summary>
        protected override bool reading()
        {
            int phases_size = readShort();
            for(int i=0;i<phases_size;i++){
                this.phases.Add(this.readBean<PhaseLiveness>());
            }
            this.currLiveness = readInt();
            this.maxLiveness = readInt();
            this.activityCloseTime = readLong();
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Response with an int id and a list of plain ints rather than beans. Each element is a bare
    /// int with no nested layout.
    /// </summary>
    public class ResQixiReceiveLivenessMessage : Message
    {
        private int _id;
        private List<int> _receivedPhases = new List<int>();
        public ResQixiReceiveLivenessMessage()
        {
            
        }
        public int id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        public List<int> receivedPhases
        {
            get
            {
                return _receivedPhases;
            }
            set
            {
                _receivedPhases = value;
            }
        }
        /// <summary>
        /// Example: with id 7 and receivedPhases [1, 3], the body is int 7, short 2, int 1, int 3.
        /// Elements go through writeInt, not writeBean.
        /// </summary>
        protected override bool writing()
        {
            writeInt(id);
            writeShort(receivedPhases.Count);
            for(int i=0;i<receivedPhases.Count;i++){
                writeInt(receivedPhases[i]);
            }
            return true;
        }
        public override int getId()
        {
            return 141206;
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
        /// The id is read before the count. Each element is read with readInt and appended to the
        /// existing list.
        /// </summary>
        protected override bool reading()
        {
            this.id = readInt();
            int receivedPhases_size = readShort();
            for(int i=0;i<receivedPhases_size;i++){
                this.receivedPhases.Add(readInt());
            }
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Response carrying a single list of ShakingNotice records, encoded as a short count followed
    /// by each record.
    /// </summary>
    public class ResQixiShakeNoticeMessage : Message
    {
        private List<ShakingNotice> _notices = new List<ShakingNotice>();
        public ResQixiShakeNoticeMessage()
        {
            
        }
        public List<ShakingNotice> notices
        {
            get
            {
                return _notices;
            }
            set
            {
                _notices = value;
            }
        }
        /// <summary>
        /// An empty notices list produces a body of just a zero short.
        /// </summary>
        protected override bool writing()
        {
            writeShort(notices.Count);
            for(int i=0;i<notices.Count;i++){
                writeBean(notices[i]);
            }
            return true;
        }
        public override int getId()
        {
            return 141205;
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
            int notices_size = readShort();
            for(int i=0;i<notices_size;i++){
                this.notices.Add(this.readBean<ShakingNotice>());
            }
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Response with two ints, awardId first and then leftTimes. Swapping them in either method
    /// would silently exchange the values.
    /// </summary>
    public class ResQixiShakeTreeMessage : Message
    {
        private int _awardId;
        private int _leftTimes;
        public ResQixiShakeTreeMessage()
        {
            
        }
        public int awardId
        {
            get
            {
                return _awardId;
            }
            set
            {
                _awardId = value;
            }
        }
        public int leftTimes
        {
            get
            {
                return _leftTimes;
            }
            set
            {
                _leftTimes = value;
            }
        }
        protected override bool writing()
        {
            writeInt(awardId);
            writeInt(leftTimes);
            return true;
        }
        public override int getId()
        {
            return 141201;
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
            this.awardId = readInt();
            this.leftTimes = readInt();
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Panel response that starts with the worldRange string, followed by two ints and a long close
    /// time.
    /// </summary>
    public class ResQixiShakingPanelMessage : Message
    {
        private string _worldRange;
        private int _leftTimes;
        private int _maxTimes;
        private long _shakeCloseTime;
        public ResQixiShakingPanelMessage()
        {
            
        }
        public string worldRange
        {
            get
            {
                return _worldRange;
            }
            set
            {
                _worldRange = value;
            }
        }
        public int leftTimes
        {
            get
            {
                return _leftTimes;
            }
            set
            {
                _leftTimes = value;
            }
        }
        public int maxTimes
        {
            get
            {
                return _maxTimes;
            }
            set
            {
                _maxTimes = value;
            }
        }
        public long shakeCloseTime
        {
            get
            {
                return _shakeCloseTime;
            }
            set
            {
                _shakeCloseTime = value;
            }
        }
        /// <summary>
        /// Writes the string first, so the numeric fields after it are only found by reading the
        /// string completely before them.
        /// </summary>
        protected override bool writing()
        {
            writeString(worldRange);
            writeInt(leftTimes);
            writeInt(maxTimes);
            writeLong(shakeCloseTime);
            return true;
        }
        public override int getId()
        {
            return 141200;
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
            this.worldRange = readString();
            this.leftTimes = readInt();
            this.maxTimes = readInt();
            this.shakeCloseTime = readLong();
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Rank entry with a name string, an int job, a long value, a long playerId and an int
    /// newTitleId. It is the element type of ResRanksQueryMessage.ranks.
    /// </summary>
    public class RankInfo : Bean
    {
        private string _name;
        private int _job;
        private long _value;
        private long _playerId;
        private int _newTitleId;
        public RankInfo()
        {
            
        }
        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        public int job
        {
            get
            {
                return _job;
            }
            set
            {
                _job = value;
            }
        }
        public long value
        {
            get
            {
                return _value;
            }
            // Inside this setter, value is C#'s implicit setter parameter, not the property of the
            // same name. The assignment therefore stores the incoming argument.
            set
            {
                _value = value;
            }
        }
        public long playerId
        {
            get
            {
                return _playerId;
            }
            set
            {
                _playerId = value;
            }
        }
        public int newTitleId
        {
            get
            {
                return _newTitleId;
            }
            set
            {
                _newTitleId = value;
            }
        }
        /// <summary>
        /// Here value refers to the property, so the stored long is written in the third position,
        /// after name and job.
        /// </summary>
        protected override bool writing()
        {
            writeString(name);
            writeInt(job);
            writeLong(value);
            writeLong(playerId);
            writeInt(newTitleId);
            return true;
        }
        protected override bool reading()
        {
            this.name = readString();
            this.job = readInt();
            this.value = readLong();
            this.playerId = readLong();
            this.newTitleId = readInt();
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Request with three ints in the order type, start, end. Nothing here checks that start is not
    /// greater than end.
    /// </summary>
    public class ReqRanksQueryMessage : Message
    {
        private int _type;
        private int _start;
        private int _end;
        public ReqRanksQueryMessage()
        {
            
        }
        public int type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }
        public int start
        {
            get
            {
                return _start;
            }
            set
            {
                _start = value;
            }
        }
        public int end
        {
            get
            {
                return _end;
            }
            set
            {
                _end = value;
            }
        }
        /// <summary>
        /// The body is always three ints, twelve bytes if writeInt emits four-byte ints.
        /// </summary>
        protected override bool writing()
        {
            writeInt(type);
            writeInt(start);
            writeInt(end);
            return true;
        }
        public override int getId()
        {
            return 720301;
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
            this.type = readInt();
            this.start = readInt();
            this.end = readInt();
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Response with the type int, a ranks list, and then four more ints: count, start, end,
    /// selfRank. The count field is its own value and is not derived from ranks.Count.
    /// </summary>
    public class ResRanksQueryMessage : Message
    {
        private int _type;
        private List<RankInfo> _ranks = new List<RankInfo>();
        private int _count;
        private int _start;
        private int _end;
        private int _selfRank;
        public ResRanksQueryMessage()
        {
            
        }
        public int type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }
        public List<RankInfo> ranks
        {
            get
            {
                return _ranks;
            }
            set
            {
                _ranks = value;
            }
        }
        public int count
        {
            get
            {
                return _count;
            }
            set
            {
                _count = value;
            }
        }
        public int start
        {
            get
            {
                return _start;
            }
            set
            {
                _start = value;
            }
        }
        public int end
        {
            get
            {
                return _end;
            }
            set
            {
                _end = value;
            }
        }
        public int selfRank
        {
            get
            {
                return _selfRank;
            }
            set
            {
                _selfRank = value;
            }
        }
        /// <summary>
        /// Example: with two ranks, the body is int type, short 2, two RankInfo beans, then count,
        /// start, end and selfRank as ints, regardless of what count holds.
        /// </summary>
        protected override bool writing()
        {
            writeInt(type);
            writeShort(ranks.Count);
            for(int i=0;i<ranks.Count;i++){
                writeBean(ranks[i]);
            }
            writeInt(count);
            writeInt(start);
            writeInt(end);
            writeInt(selfRank);
            return true;
        }
        public override int getId()
        {
            return 700101;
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
        /// Reads type, then the list, then the four trailing ints in writing's order. The ranks are
        /// appended to the existing list.
        /// </summary>
        protected override bool reading()
        {
            this.type = readInt();
            int ranks_size = readShort();
            for(int i=0;i<ranks_size;i++){
                this.ranks.Add(this.readBean<RankInfo>());
            }
            this.count = readInt();
            this.start = readInt();
            this.end = readInt();
            this.selfRank = readInt();
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Request carrying one long equipId, written and read with the long helpers.
    /// </summary>
    public class ReqWingRefineMessage : Message
    {
        private long _equipId;
        public ReqWingRefineMessage()
        {
            
        }
        public long equipId
        {
            get
            {
                return _equipId;
            }
            set
            {
                _equipId = value;
            }
        }
        protected override bool writing()
        {
            writeLong(equipId);
            return true;
        }
        public override int getId()
        {
            return 736010;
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
            this.equipId = readLong();
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Response carrying one nested EquipInfo bean. Unlike the list fields elsewhere, this field
    /// has no initializer and starts out null.
    /// </summary>
    public class ResWingRefineMessage : Message
    {
        private EquipInfo _equipInfo;
        public ResWingRefineMessage()
        {
            
        }
        public EquipInfo equipInfo
        {
            get
            {
                return _equipInfo;
            }
            set
            {
                _equipInfo = value;
            }
        }
        /// <summary>
        /// The whole body is whatever EquipInfo's own writing emits, since no count or length is
        /// written around it.
        /// </summary>
        protected override bool writing()
        {
            writeBean(equipInfo);
            return true;
        }
        public override int getId()
        {
            return 736120;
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
        /// Replaces the field with the bean returned by readBean instead of filling an existing
        /// instance.
        /// </summary>
        protected override bool reading()
        {
            this.equipInfo = this.readBean<EquipInfo>();
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Friend-candidate record with a long playerId, a playerName string, and ints for job and
    /// level. It is the element type of both friend list responses.
    /// </summary>
    public class RecommendFriendInfo : Bean
    {
        private long _playerId;
        private string _playerName;
        private int _job;
        private int _level;
        public RecommendFriendInfo()
        {
            
        }
        public long playerId
        {
            get
            {
                return _playerId;
            }
            set
            {
                _playerId = value;
            }
        }
        public string playerName
        {
            get
            {
                return _playerName;
            }
            set
            {
                _playerName = value;
            }
        }
        public int job
        {
            get
            {
                return _job;
            }
            set
            {
                _job = value;
            }
        }
        public int level
        {
            get
            {
                return _level;
            }
            set
            {
                _level = value;
            }
        }
        /// <summary>
        /// Writes the long id first and the string second. Both methods keep this same order.
        /// </summary>
        protected override bool writing()
        {
            writeLong(playerId);
            writeString(playerName);
            writeInt(job);
            writeInt(level);
            return true;
        }
        protected override bool reading()
        {
            this.playerId = readLong();
            this.playerName = readString();
            this.job = readInt();
            this.level = readInt();
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Relation record with eleven fields of mixed widths: two bytes, three longs, three ints, a
    /// bool and two strings. Its layout is the longest of any record here.
    /// </summary>
    public class RelationInfo : Bean
    {
        private byte _type;
        private long _playerId;
        private string _playerName;
        private int _job;
        private int _level;
        private long _guildId;
        private long _time;
        private byte _onlineStatus;
        private int _newTitleId;
        private bool _crossRelation;
        private string _serverName;
        public RelationInfo()
        {
            
        }
        public byte type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }
        public long playerId
        {
            get
            {
                return _playerId;
            }
            set
            {
                _playerId = value;
            }
        }
        public string playerName
        {
            get
            {
                return _playerName;
            }
            set
            {
                _playerName = value;
            }
        }
        public int job
        {
            get
            {
                return _job;
            }
            set
            {
                _job = value;
            }
        }
        public int level
        {
            get
            {
                return _level;
            }
            set
            {
                _level = value;
            }
        }
        public long guildId
        {
            get
            {
                return _guildId;
            }
            set
            {
                _guildId = value;
            }
        }
        public long time
        {
            get
            {
                return _time;
            }
            set
            {
                _time = value;
            }
        }
        public byte onlineStatus
        {
            get
            {
                return _onlineStatus;
            }
            set
            {
                _onlineStatus = value;
            }
        }
        public int newTitleId
        {
            get
            {
                return _newTitleId;
            }
            set
            {
                _newTitleId = value;
            }
        }
        public bool crossRelation
        {
            get
            {
                return _crossRelation;
            }
            set
            {
                _crossRelation = value;
            }
        }
        public string serverName
        {
            get
            {
                return _serverName;
            }
            set
            {
                _serverName = value;
            }
        }
        /// <summary>
        /// Order is type byte, playerId, playerName, job, level, guildId, time, onlineStatus byte,
        /// newTitleId, crossRelation bool, serverName. Inserting a field anywhere shifts every
        /// field after it for the reader.
        /// </summary>
        protected override bool writing()
        {
            writeByte(type);
            writeLong(playerId);
            writeString(playerName);
            writeInt(job);
            writeInt(level);
            writeLong(guildId);
            writeLong(time);
            writeByte(onlineStatus);
            writeInt(newTitleId);
            writeBool(crossRelation);
            writeString(serverName);
            return true;
        }
        /// <summary>
        /// Reads all eleven fields in the same sequence. serverName comes last, so it is read only
        /// after everything else has been consumed.
        /// </summary>
        protected override bool reading()
        {
            this.type = readByte();
            this.playerId = readLong();
            this.playerName = readString();
            this.job = readInt();
            this.level = readInt();
            this.guildId = readLong();
            this.time = readLong();
            this.onlineStatus = readByte();
            this.newTitleId = readInt();
            this.crossRelation = readBool();
            this.serverName = readString();
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Request carrying a target id, a target name and a relation type byte. The type is written
    /// last, after the name string.
    /// </summary>
    public class ReqAddRelationMessage : Message
    {
        private long _targetPlayerId;
        private string _targetPlayerName;
        private byte _type;
        public ReqAddRelationMessage()
        {
            
        }
        public long targetPlayerId
        {
            get
            {
                return _targetPlayerId;
            }
            set
            {
                _targetPlayerId = value;
            }
        }
        public string targetPlayerName
        {
            get
            {
                return _targetPlayerName;
            }
            set
            {
                _targetPlayerName = value;
            }
        }
        public byte type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }
        /// <summary>
        /// Example: the body is a long, a string, then one byte. The byte's position depends on the
        /// encoded string length.
        /// </summary>
        protected override bool writing()
        {
            writeLong(targetPlayerId);
            writeString(targetPlayerName);
            writeByte(type);
            return true;
        }
        public override int getId()
        {
            return 739002;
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
            this.targetPlayerId = readLong();
            this.targetPlayerName = readString();
            this.type = readByte();
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Request carrying a single name string. The response returns a list of RecommendFriendInfo
    /// records.
    /// </summary>
    public class ReqFriendSearchMessage : Message
    {
        private string _name;
        public ReqFriendSearchMessage()
        {
            
        }
        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        protected override bool writing()
        {
            writeString(name);
            return true;
        }
        public override int getId()
        {
            return 739011;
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
            this.name = readString();
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Request with a long playerId and a bool accept, written in that order.
    /// </summary>
    public class ReqProcessFriendProposalMessage : Message
    {
        private long _playerId;
        private bool _accept;
        public ReqProcessFriendProposalMessage()
        {
            
        }
        public long playerId
        {
            get
            {
                return _playerId;
            }
            set
            {
                _playerId = value;
            }
        }
        public bool accept
        {
            get
            {
                return _accept;
            }
            set
            {
                _accept = value;
            }
        }
        protected override bool writing()
        {
            writeLong(playerId);
            writeBool(accept);
            return true;
        }
        public override int getId()
        {
            return 739003;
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
            this.playerId = readLong();
            this.accept = readBool();
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Empty-bodied request, told apart from the other friend requests only by its id.
    /// </summary>
    public class ReqRecommendFriendsMessage : Message
    {
        public ReqRecommendFriendsMessage()
        {
            
        }
        protected override bool writing()
        {
            return true;
        }
        public override int getId()
        {
            return 739009;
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
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Request carrying one long updateTime, written and read with the long helpers.
    /// </summary>
    public class ReqRelationInfoUpdateMessage : Message
    {
        private long _updateTime;
        public ReqRelationInfoUpdateMessage()
        {
            
        }
        public long updateTime
        {
            get
            {
                return _updateTime;
            }
            set
            {
                _updateTime = value;
            }
        }
        protected override bool writing()
        {
            writeLong(updateTime);
            return true;
        }
        public override int getId()
        {
            return 739004;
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
            this.updateTime = readLong();
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Request with a long target id and a type byte. Unlike the add request, it carries no player
    /// name.
    /// </summary>
    public class ReqRemoveRelationMessage : Message
    {
        private long _targetPlayerId;
        private byte _type;
        public ReqRemoveRelationMessage()
        {
            
        }
        public long targetPlayerId
        {
            get
            {
                return _targetPlayerId;
            }
            set
            {
                _targetPlayerId = value;
            }
        }
        public byte type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }
        protected override bool writing()
        {
            writeLong(targetPlayerId);
            writeByte(type);
            return true;
        }
        public override int getId()
        {
            return 739007;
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
            this.targetPlayerId = readLong();
            this.type = readByte();
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Response carrying only a long targetPlayerId.
    /// </summary>
    public class ResAddFriendMessage : Message
    {
        private long _targetPlayerId;
        public ResAddFriendMessage()
        {
            
        }
        public long targetPlayerId
        {
            get
            {
                return _targetPlayerId;
            }
            set
            {
                _targetPlayerId = value;
            }
        }
        protected override bool writing()
        {
            writeLong(targetPlayerId);
            return true;
        }
        public override int getId()
        {
            return 739102;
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
            this.targetPlayerId = readLong();
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Response that lays out the same four fields as RecommendFriendInfo, a long, a string, an int
    /// and an int, written directly rather than as a nested bean.
    /// </summary>
    public class ResFriendProposalMessage : Message
    {
        private long _playerId;
        private string _playerName;
        private int _job;
        private int _level;
        public ResFriendProposalMessage()
        {
            
        }
        public long playerId
        {
            get
            {
                return _playerId;
            }
            set
            {
                _playerId = value;
            }
        }
        public string playerName
        {
            get
            {
                return _playerName;
            }
            set
            {
                _playerName = value;
            }
        }
        public int job
        {
            get
            {
                return _job;
            }
            set
            {
                _job = value;
            }
        }
        public int level
        {
            get
            {
                return _level;
            }
            set
            {
                _level = value;
            }
        }
        /// <summary>
        /// Field order is playerId, playerName, job, level, the same sequence RecommendFriendInfo
        /// uses.
        /// </summary>
        protected override bool writing()
        {
            writeLong(playerId);
            writeString(playerName);
            writeInt(job);
            writeInt(level);
            return true;
        }
        public override int getId()
        {
            return 739105;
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
            this.playerId = readLong();
            this.playerName = readString();
            this.job = readInt();
            this.level = readInt();
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Response whose layout is identical to ResRecommendFriendsMessage: a short count and then
    /// RecommendFriendInfo beans. Only getId tells the two apart.
    /// </summary>
    public class ResFriendSearchMessage : Message
    {
        private List<RecommendFriendInfo> _list = new List<RecommendFriendInfo>();
        public ResFriendSearchMessage()
        {
            
        }
        public List<RecommendFriendInfo> list
        {
            get
            {
                return _list;
            }
            set
            {
                _list = value;
            }
        }
        protected override bool writing()
        {
            writeShort(list.Count);
            for(int i=0;i<list.Count;i++){
                writeBean(list[i]);
            }
            return true;
        }
        public override int getId()
        {
            return 739111;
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
        /// Appends each decoded RecommendFriendInfo to the existing list. A count of zero leaves
        /// the list empty.
        /// </summary>
        protected override bool reading()
        {
            int list_size = readShort();
            for(int i=0;i<list_size;i++){
                this.list.Add(this.readBean<RecommendFriendInfo>());
            }
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Response carrying one long targetPlayerId, with the same body as ResAddFriendMessage but a
    /// different id.
    /// </summary>
    public class ResKilledByEnermyMessage : Message
    {
        private long _targetPlayerId;
        public ResKilledByEnermyMessage()
        {
            
        }
        public long targetPlayerId
        {
            get
            {
                return _targetPlayerId;
            }
            set
            {
                _targetPlayerId = value;
            }
        }
        protected override bool writing()
        {
            writeLong(targetPlayerId);
            return true;
        }
        public override int getId()
        {
            return 739110;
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
            this.targetPlayerId = readLong();
            return true;
        }
    }
}
namespace MU.Data.Net
{
    /// <summary>
    /// Recommendation response sharing ResFriendSearchMessage's body layout, a count-prefixed
    /// RecommendFriendInfo list, under its own id.
    /// </summary>
    public class ResRecommendFriendsMessage : Message
    {
        private List<RecommendFriendInfo> _list = new List<RecommendFriendInfo>();
        public ResRecommendFriendsMessage()
        {
            
        }
        public List<RecommendFriendInfo> list
        {
            get
            {
                return _list;
            }
            set
            {
                _list = value;
            }
        }
        /// <summary>
        /// Example: with two candidates the body is a short 2 and two beans, each a long, a string
        /// and two ints.
        /// </summary>
        protected override bool writing()
        {
            writeShort(list.Count);
            for(int i=0;i<list.Count;i++){
                writeBean(list[i]);
            }
            return true;
        }
        public override int getId()
        {
            return 739109;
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
        /// Reading mirrors writing, and reading twice into the same instance accumulates
        /// candidates, because the list is appended to and never cleared.
        /// </summary>
        protected override bool reading()
        {
            int list_size = readShort();
            for(int i=0;i<list_size;i++){
                this.list.Add(this.readBean<RecommendFriendInfo>());
            }
            return true;
        }
    }
}

/*
 * Defines message classes that each hold a few player or session values and move them to and from
 * a byte stream through the Message base class's write and read helpers. Every class follows one
 * pattern: private fields behind plain get/set properties, writing() emitting the fields in a
 * fixed order, reading() taking them back in that same order, getId() returning a constant number,
 * and getQueue() and getServer() returning null. The order and types used in writing() are the
 * whole wire layout, with no field tags, so writing() and reading() must be changed together and
 * must match whatever peer sends or receives the message.
 */
namespace MU.Data.Net
{
    /// <summary>
    /// Payload is two ints with no length prefix or tag, prisonTimes first and prisonRemainTime
    /// second, so a receiver tells them apart only by their position in the stream.
    /// </summary>
    public class ResPlayerPrisonStateMessage:Message
    {
            private int _prisonTimes;
            private int _prisonRemainTime;
            public ResPlayerPrisonStateMessage()
            {
            }
            /// <summary>
            /// 监牢剩余次数
            /// </summary>
            public   int  prisonTimes
            {
                get
                {
                    return  _prisonTimes;
                }
                set
                {
                    _prisonTimes = value;
                }
            }
            /// <summary>
            /// 已经被关押的时间
            /// </summary>
            public   int  prisonRemainTime
            {
                get
                {
                    return  _prisonRemainTime;
                }
                set
                {
                    _prisonRemainTime = value;
                }
            }
            /// <summary>
            /// Serializes through the properties rather than the backing fields; here that gives
            /// the same values because the accessors only get and set. Nothing checks the range, so
            /// a negative count or time is written unchanged. Always returns true.
            /// </summary>
            protected override bool writing()
            {
                writeInt(prisonTimes);
                writeInt(prisonRemainTime);
                return true;
            }
            /// <summary>
            /// The id is a constant unrelated to the payload; it is the only thing in the class
            /// that tells this message type apart from others with the same shape.
            /// </summary>
            public override int getId()
            {
                return 103134;
            }
            /// <summary>
            /// Always returns null. Declared without override or virtual, like getServer below.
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
            /// Reads in the same order writing() wrote. Both values are ints, so swapping these two
            /// lines would not fail: each value would silently land in the other property.
            /// </summary>
            protected override bool reading()
            {
                    prisonTimes = readInt();
                    prisonRemainTime = readInt();
                return true;
            }
        }
    }
    
namespace MU.Data.Net
{

    /// <summary>
    /// Payload is two ints, team then score. The team summary names 0 and 1, but the int is stored
    /// and sent as received with no check, so any other value passes through.
    /// </summary>
    public class ResPlayerScoreMessage:Message
    {
            private int _team;
            private int _score;
            public ResPlayerScoreMessage()
            {
            }
            /// <summary>
            /// 阵营 0 战术 1 技能
            /// </summary>
            public   int  team
            {
                get
                {
                    return  _team;
                }
                set
                {
                    _team = value;
                }
            }
            /// <summary>
            /// 战术或技能积分
            /// </summary>
            public   int  score
            {
                get
                {
                    return  _score;
                }
                set
                {
                    _score = value;
                }
            }
            /// <summary>
            /// Order team then score is the wire layout; reading() below depends on it.
            /// </summary>
            protected override bool writing()
            {
                writeInt(team);
                writeInt(score);
                return true;
            }
            public override int getId()
            {
                return 511016;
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
            /// Mirrors writing(): the first int read becomes team and the second becomes score.
            /// </summary>
            protected override bool reading()
            {
                    team = readInt();
                    score = readInt();
                return true;
            }
        }
    }
    
namespace MU.Data.Net
{

    /// <summary>
    /// Payload is a long personId followed by an int currentSp. Because the widths differ, the read
    /// order sets where one value ends and the next begins, not only which property gets which
    /// value.
    /// </summary>
    public class ResPlayerSpChangeMessage:Message
    {
            private long _personId;
            private int _currentSp;
            public ResPlayerSpChangeMessage()
            {
            }
            /// <summary>
            /// 玩家Id
            /// </summary>
            public   long  personId
            {
                get
                {
                    return  _personId;
                }
                set
                {
                    _personId = value;
                }
            }
            /// <summary>
            /// 玩家当前Sp值
            /// </summary>
            public   int  currentSp
            {
                get
                {
                    return  _currentSp;
                }
                set
                {
                    _currentSp = value;
                }
            }
            /// <summary>
            /// The long is written before the int; reading() must use readLong first so its reads
            /// line up with what writeLong produced.
            /// </summary>
            protected override bool writing()
            {
                writeLong(personId);
                writeInt(currentSp);
                return true;
            }
            public override int getId()
            {
                return 103106;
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
            /// Reversing these calls would make readInt take the start of the long and every later
            /// read would start at the wrong place, so both values would come out wrong.
            /// </summary>
            protected override bool reading()
            {
                    personId = readLong();
                    currentSp = readInt();
                return true;
            }
        }
    }
    
namespace MU.Data.Net
{

    /// <summary>
    /// Payload is a single long, currentExp, with nothing before or after it.
    /// </summary>
    public class ResPlayerSpecialExpChangeMessage:Message
    {
            private long _currentExp;
            public ResPlayerSpecialExpChangeMessage()
            {
            }
            /// <summary>
            /// 当前剩余的经验
            /// </summary>
            public   long  currentExp
            {
                get
                {
                    return  _currentExp;
                }
                set
                {
                    _currentExp = value;
                }
            }
            /// <summary>
            /// Writes only the one long; there is no count or tag, so the message body is exactly
            /// what writeLong emits.
            /// </summary>
            protected override bool writing()
            {
                writeLong(currentExp);
                return true;
            }
            public override int getId()
            {
                return 525016;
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
            /// Reads the one long back into currentExp and always returns true.
            /// </summary>
            protected override bool reading()
            {
                    currentExp = readLong();
                return true;
            }
        }
    }
    
namespace MU.Data.Net
{

    /// <summary>
    /// Payload is personId as a long, then speed as an int, the same shape as the Sp change message
    /// but with its own id.
    /// </summary>
    public class ResPlayerSpeedChangeMessage:Message
    {
            private long _personId;
            private int _speed;
            public ResPlayerSpeedChangeMessage()
            {
            }
            /// <summary>
            /// 玩家Id
            /// </summary>
            public   long  personId
            {
                get
                {
                    return  _personId;
                }
                set
                {
                    _personId = value;
                }
            }
            /// <summary>
            /// 玩家当前速度值
            /// </summary>
            public   int  speed
            {
                get
                {
                    return  _speed;
                }
                set
                {
                    _speed = value;
                }
            }
            /// <summary>
            /// Long first, then int; reading() follows the same sequence.
            /// </summary>
            protected override bool writing()
            {
                writeLong(personId);
                writeInt(speed);
                return true;
            }
            public override int getId()
            {
                return 103112;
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
            /// Mirror of writing(); changing either call's type would shift the boundary between
            /// the two values.
            /// </summary>
            protected override bool reading()
            {
                    personId = readLong();
                    speed = readInt();
                return true;
            }
        }
    }
    
namespace MU.Data.Net
{

    /// <summary>
    /// Payload is one byte, so state can only hold 0 through 255. The summary lists 0 to 3, but any
    /// byte value is accepted and sent as is.
    /// </summary>
    public class ResPlayerStateChangeMessage:Message
    {
            private byte _state;
            public ResPlayerStateChangeMessage()
            {
            }
            /// <summary>
            /// 当前红名状态值，0表示清白，1表示有罪恶值，2表示橙名，3怪物攻击惩罚
            /// </summary>
            public   byte  state
            {
                get
                {
                    return  _state;
                }
                set
                {
                    _state = value;
                }
            }
            /// <summary>
            /// The single writeByte is the whole body of the message.
            /// </summary>
            protected override bool writing()
            {
                writeByte(state);
                return true;
            }
            public override int getId()
            {
                return 103120;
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
            /// Reads the one byte back; no value is rejected, so unlisted states reach the caller
            /// unchanged.
            /// </summary>
            protected override bool reading()
            {
                    state = readByte();
                return true;
            }
        }
    }
    
namespace MU.Data.Net
{

    /// <summary>
    /// Payload is personId as a long, then titleId as an int. titleId is signed, so the summary's
    /// -1 removal value survives the round trip; no other value is checked.
    /// </summary>
    public class ResPlayerTitleChangeMessage:Message
    {
            private long _personId;
            private int _titleId;
            public ResPlayerTitleChangeMessage()
            {
            }
            /// <summary>
            /// 玩家ID
            /// </summary>
            public   long  personId
            {
                get
                {
                    return  _personId;
                }
                set
                {
                    _personId = value;
                }
            }
            /// <summary>
            /// 称号类型，-1表示删除
            /// </summary>
            public   int  titleId
            {
                get
                {
                    return  _titleId;
                }
                set
                {
                    _titleId = value;
                }
            }
            /// <summary>
            /// Writes the player id before the title id; reading() relies on that order.
            /// </summary>
            protected override bool writing()
            {
                writeLong(personId);
                writeInt(titleId);
                return true;
            }
            public override int getId()
            {
                return 529110;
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
            /// Mirror of writing(); a negative titleId read here comes back exactly as it was
            /// written.
            /// </summary>
            protected override bool reading()
            {
                    personId = readLong();
                    titleId = readInt();
                return true;
            }
        }
    }
    
namespace MU.Data.Net
{

    /// <summary>
    /// Payload is one int, currentZhenqi, with no other data.
    /// </summary>
    public class ResPlayerZhenqiChangeMessage:Message
    {
            private int _currentZhenqi;
            public ResPlayerZhenqiChangeMessage()
            {
            }
            /// <summary>
            /// 玩家当前真气值
            /// </summary>
            public   int  currentZhenqi
            {
                get
                {
                    return  _currentZhenqi;
                }
                set
                {
                    _currentZhenqi = value;
                }
            }
            /// <summary>
            /// Writes the single int; the message body is exactly that value.
            /// </summary>
            protected override bool writing()
            {
                writeInt(currentZhenqi);
                return true;
            }
            public override int getId()
            {
                return 103113;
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
            /// Reads the one int back into currentZhenqi and always returns true.
            /// </summary>
            protected override bool reading()
            {
                    currentZhenqi = readInt();
                return true;
            }
        }
    }
    
namespace MU.Data.Net
{

    /// <summary>
    /// Payload is one string, url. How an empty or null string is encoded is left to the base
    /// class's writeString and readString.
    /// </summary>
    public class ResPostImproveUrlMessage:Message
    {
            private string _url;
            public ResPostImproveUrlMessage()
            {
            }
            public   string  url
            {
                get
                {
                    return  _url;
                }
                set
                {
                    _url = value;
                }
            }
            /// <summary>
            /// Writes url as the only field of the message.
            /// </summary>
            protected override bool writing()
            {
                writeString(url);
                return true;
            }
            public override int getId()
            {
                return 529130;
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
            /// Reads the single string back; whatever readString returns is stored as is.
            /// </summary>
            protected override bool reading()
            {
                    url = readString();
                return true;
            }
        }
    }
    
namespace MU.Data.Net
{

    /// <summary>
    /// Payload is one byte, type. The summary gives 0 to keep unassigned points and 1 to reclaim
    /// and reset them, but any byte value is carried unchanged.
    /// </summary>
    public class ResRecAddPointTypeMessage:Message
    {
            private byte _type;
            public ResRecAddPointTypeMessage()
            {
            }
            /// <summary>
            /// 0保留之前属性点没分配，1之前属性点全部回收并重置
            /// </summary>
            public   byte  type
            {
                get
                {
                    return  _type;
                }
                set
                {
                    _type = value;
                }
            }
            /// <summary>
            /// One writeByte is the whole message body.
            /// </summary>
            protected override bool writing()
            {
                writeByte(type);
                return true;
            }
            public override int getId()
            {
                return 525011;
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
            /// Reads the byte back without checking it against 0 or 1.
            /// </summary>
            protected override bool reading()
            {
                    type = readByte();
                return true;
            }
        }
    }
    
namespace MU.Data.Net
{

    /// <summary>
    /// Payload is four fields in this order: ip as a string, port as an int, ticketId as a long,
    /// password as a string. The ip and password are both strings, so their positions, first and
    /// last, are what keep them apart.
    /// </summary>
    public class ResReconnectCrossServerMessage:Message
    {
            private string _ip;
            private int _port;
            private long _ticketId;
            private string _password;
            public ResReconnectCrossServerMessage()
            {
            }
            /// <summary>
            /// 跨服服务器ip
            /// </summary>
            public   string  ip
            {
                get
                {
                    return  _ip;
                }
                set
                {
                    _ip = value;
                }
            }
            /// <summary>
            /// 跨服服务器端口
            /// </summary>
            public   int  port
            {
                get
                {
                    return  _port;
                }
                set
                {
                    _port = value;
                }
            }
            /// <summary>
            /// 验证玩家身份
            /// </summary>
            public   long  ticketId
            {
                get
                {
                    return  _ticketId;
                }
                set
                {
                    _ticketId = value;
                }
            }
            /// <summary>
            /// 跨服服务器密码
            /// </summary>
            public   string  password
            {
                get
                {
                    return  _password;
                }
                set
                {
                    _password = value;
                }
            }
            /// <summary>
            /// Writes ip, port, ticketId, password. Moving password earlier would make the receiver
            /// take it as the ip, since both are plain strings.
            /// </summary>
            protected override bool writing()
            {
                writeString(ip);
                writeInt(port);
                writeLong(ticketId);
                writeString(password);
                return true;
            }
            public override int getId()
            {
                return 810008;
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
            /// Reads the fields in the order writing() wrote them; the int and the long between the
            /// two strings must keep their types for the second string to be read from the right
            /// place.
            /// </summary>
            protected override bool reading()
            {
                    ip = readString();
                    port = readInt();
                    ticketId = readLong();
                    password = readString();
                return true;
            }
        }
    }
    
namespace MU.Data.Net
{

    /// <summary>
    /// Payload is type as a byte, playerId as a long and newName as a string. The summary gives 0
    /// for a guild name and 1 for a player name; the byte is not checked.
    /// </summary>
    public class ResRenameBroadcastMessage:Message
    {
            private byte _type;
            private long _playerId;
            private string _newName;
            public ResRenameBroadcastMessage()
            {
            }
            /// <summary>
            /// 命名的类型，0表示帮会名，1表示玩家名
            /// </summary>
            public   byte  type
            {
                get
                {
                    return  _type;
                }
                set
                {
                    _type = value;
                }
            }
            public   long  playerId
            {
                get
                {
                    return  _playerId;
                }
                set
                {
                    _playerId = value;
                }
            }
            public   string  newName
            {
                get
                {
                    return  _newName;
                }
                set
                {
                    _newName = value;
                }
            }
            /// <summary>
            /// Writes the byte, then the long, then the string; reading() follows the same
            /// sequence.
            /// </summary>
            protected override bool writing()
            {
                writeByte(type);
                writeLong(playerId);
                writeString(newName);
                return true;
            }
            public override int getId()
            {
                return 103222;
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
            /// Mirror of writing(); newName is read last, after the fixed-width byte and long.
            /// </summary>
            protected override bool reading()
            {
                    type = readByte();
                    playerId = readLong();
                    newName = readString();
                return true;
            }
        }
    }
    
namespace MU.Data.Net
{

    /// <summary>
    /// Payload is type as a byte, result as a byte, then newName as a string. Both leading fields
    /// are bytes, so only their order tells type from result.
    /// </summary>
    public class ResRenameMessage:Message
    {
            private byte _type;
            private byte _result;
            private string _newName;
            public ResRenameMessage()
            {
            }
            /// <summary>
            /// 命名的类型，0表示帮会名，1表示玩家名
            /// </summary>
            public   byte  type
            {
                get
                {
                    return  _type;
                }
                set
                {
                    _type = value;
                }
            }
            /// <summary>
            /// 0表示成功，1表示失败
            /// </summary>
            public   byte  result
            {
                get
                {
                    return  _result;
                }
                set
                {
                    _result = value;
                }
            }
            public   string  newName
            {
                get
                {
                    return  _newName;
                }
                set
                {
                    _newName = value;
                }
            }
            /// <summary>
            /// Type is written before result; swapping them would not fail but would swap their
            /// meanings for the receiver.
            /// </summary>
            protected override bool writing()
            {
                writeByte(type);
                writeByte(result);
                writeString(newName);
                return true;
            }
            public override int getId()
            {
                return 103221;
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
            /// Reads type, result and newName in the order writing() wrote them.
            /// </summary>
            protected override bool reading()
            {
                    type = readByte();
                    result = readByte();
                    newName = readString();
                return true;
            }
        }
    }
    
namespace MU.Data.Net
{

    /// <summary>
    /// Payload is a Position bean followed by an int duration. The position's bytes come from
    /// Position's own serialization, so its layout is part of this message's layout.
    /// </summary>
    public class ResReviveCountdownMessage:Message
    {
            private Position _position;
            private int _duration;
            public ResReviveCountdownMessage()
            {
            }
            /// <summary>
            /// 死亡坐标
            /// </summary>
            public   Position  position
            {
                get
                {
                    return  _position;
                }
                set
                {
                    _position = value;
                }
            }
            /// <summary>
            /// 死亡持续时长
            /// </summary>
            public   int  duration
            {
                get
                {
                    return  _duration;
                }
                set
                {
                    _duration = value;
                }
            }
            /// <summary>
            /// writeBean hands the Position to the base class to serialize before duration is
            /// written. The field starts null until a Position is assigned.
            /// </summary>
            protected override bool writing()
            {
                writeBean(position);
                writeInt(duration);
                return true;
            }
            public override int getId()
            {
                return 103117;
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
            /// readBean&lt;Position&gt;() supplies the Position read from the stream. duration is
            /// read right after it, so Position's reading must consume exactly what its writing
            /// produced, or duration is taken from the wrong place.
            /// </summary>
            protected override bool reading()
            {
                    position = this.readBean<Position>();
                    duration = readInt();
                return true;
            }
        }
    }
    
namespace MU.Data.Net
{

    /// <summary>
    /// Payload is personId as a long, then reason as a byte. The summary lists reasons 0 to 3; the
    /// byte is sent unchecked.
    /// </summary>
    public class ResReviveSuccessMessage:Message
    {
            private long _personId;
            private byte _reason;
            public ResReviveSuccessMessage()
            {
            }
            /// <summary>
            /// 玩家Id
            /// </summary>
            public   long  personId
            {
                get
                {
                    return  _personId;
                }
                set
                {
                    _personId = value;
                }
            }
            /// <summary>
            /// 事件类型，0表示时间到，1表示消费宝石，2表示道具，3表示沙城地图复活
            /// </summary>
            public   byte  reason
            {
                get
                {
                    return  _reason;
                }
                set
                {
                    _reason = value;
                }
            }
            /// <summary>
            /// Long first, then byte; reading() uses the same sequence.
            /// </summary>
            protected override bool writing()
            {
                writeLong(personId);
                writeByte(reason);
                return true;
            }
            public override int getId()
            {
                return 103102;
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
            /// Mirror of writing(); reason may hold any byte value, not only the listed ones.
            /// </summary>
            protected override bool reading()
            {
                    personId = readLong();
                    reason = readByte();
                return true;
            }
        }
    }
    
namespace MU.Data.Net
{

    /// <summary>
    /// Payload is one int, cdTime, the remaining cooldown per its summary, with no unit fixed by
    /// the code.
    /// </summary>
    public class ResReviveTiredMessage:Message
    {
            private int _cdTime;
            public ResReviveTiredMessage()
            {
            }
            /// <summary>
            /// cd剩余时间
            /// </summary>
            public   int  cdTime
            {
                get
                {
                    return  _cdTime;
                }
                set
                {
                    _cdTime = value;
                }
            }
            /// <summary>
            /// Writes the single int as the whole body.
            /// </summary>
            protected override bool writing()
            {
                writeInt(cdTime);
                return true;
            }
            public override int getId()
            {
                return 103116;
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
            /// Reads the single int back into cdTime and always returns true.
            /// </summary>
            protected override bool reading()
            {
                    cdTime = readInt();
                return true;
            }
        }
    }
    
namespace MU.Data.Net
{

    /// <summary>
    /// Payload is playerId as a long, then job as a byte.
    /// </summary>
    public class ResRoundChangeJobMessage:Message
    {
            private long _playerId;
            private byte _job;
            public ResRoundChangeJobMessage()
            {
            }
            public   long  playerId
            {
                get
                {
                    return  _playerId;
                }
                set
                {
                    _playerId = value;
                }
            }
            public   byte  job
            {
                get
                {
                    return  _job;
                }
                set
                {
                    _job = value;
                }
            }
            /// <summary>
            /// Writes the long before the byte; reading() relies on that order.
            /// </summary>
            protected override bool writing()
            {
                writeLong(playerId);
                writeByte(job);
                return true;
            }
            public override int getId()
            {
                return 511011;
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
            /// Mirror of writing(); job can be any byte value.
            /// </summary>
            protected override bool reading()
            {
                    playerId = readLong();
                    job = readByte();
                return true;
            }
        }
    }
    
namespace MU.Data.Net
{
    /// <summary>
    /// Payload is scriptId as an int, type as an int and messageData as a string. The same three
    /// fields in the same order are used by ResScriptCommonServerToServerMessage, which differs
    /// only in its id.
    /// </summary>
    public class ResScriptCommonPlayerToClientMessage : Message
    {
        private int _scriptId;
        private int _type;
        private string _messageData;
        public ResScriptCommonPlayerToClientMessage()
        {
        }
        /// <summary>
        /// 脚本Id
        /// </summary>
        public int scriptId
        {
            get
            {
                return _scriptId;
            }
            set
            {
                _scriptId = value;
            }
        }
        /// <summary>
        /// 低16位表示请求发送过来的客户端发过来的Type，高16位表示一个本消息自身的Type
        /// </summary>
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
        /// <summary>
        /// 消息的内容（用JsonUtil转术的String）
        /// </summary>
        public string messageData
        {
            get
            {
                return _messageData;
            }
            set
            {
                _messageData = value;
            }
        }
        /// <summary>
        /// type is written as one whole int. Nothing in this class splits it into or builds it from
        /// 16-bit halves, so any packing the summary describes has to be done by whoever sets the
        /// property.
        /// </summary>
        protected override bool writing()
        {
            writeInt(scriptId);
            writeInt(type);
            writeString(messageData);
            return true;
        }
        /// <summary>
        /// 103130 is the only difference between this class's wire form and that of the
        /// server-to-server script message.
        /// </summary>
        public override int getId()
        {
            return 103130;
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
        /// Reads the two ints and the string in the order writing() wrote them; messageData comes
        /// back as the raw string, with no JSON parsing done here.
        /// </summary>
        protected override bool reading()
        {
            scriptId = readInt();
            type = readInt();
            messageData = readString();
            return true;
        }
    }
}

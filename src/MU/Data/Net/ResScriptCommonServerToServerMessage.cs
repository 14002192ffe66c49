/*
 * Declares more message classes plus the PlugSetInfo and ShopItemInfo beans, each moving its
 * fields to and from a byte stream through the base class's write and read helpers. Messages
 * return a constant from getId() and null from getQueue() and getServer(). Beans have no id and
 * travel inside a message through writeBean and readBean<T>(), as ReqPlugSetInfoMessage and
 * ResPlugSetInfoMessage do with PlugSetInfo. PersonalNoticeMessage and ResRingFindHostMessage also
 * carry lists, sent as a writeShort count followed by that many elements. In every class reading()
 * must take fields in exactly the order and types that writing() emits them.
 */
using System.Collections.Generic;

namespace MU.Data.Net
{
    /// <summary>
    /// Payload is scriptId as an int, type as an int and messageData as a string, the same layout
    /// as ResScriptCommonPlayerToClientMessage. Only getId() differs, so the id alone tells the two
    /// apart.
    /// </summary>
    public class ResScriptCommonServerToServerMessage:Message
    {
            private int _scriptId;
            private int _type;
            private string _messageData;
            public ResScriptCommonServerToServerMessage()
            {
            }
            /// <summary>
            /// 脚本Id
            /// </summary>
            public   int  scriptId
            {
                get
                {
                    return  _scriptId;
                }
                set
                {
                    _scriptId = value;
                }
            }
            /// <summary>
            /// 低16位表示请求发送过来的客户端发过来的Type，高16位表示一个本消息自身的Type
            /// </summary>
            public   int  type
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
            /// 消息的内容（用JsonUtil转术的String）
            /// </summary>
            public   string  messageData
            {
                get
                {
                    return  _messageData;
                }
                set
                {
                    _messageData = value;
                }
            }
            /// <summary>
            /// type is written as a single int; nothing here packs or unpacks the 16-bit halves its
            /// summary describes. Writing messageData last puts the variable-length string after
            /// the two fixed-width values.
            /// </summary>
            protected override bool writing()
            {
                writeInt(scriptId);
                writeInt(type);
                writeString(messageData);
                return true;
            }
            /// <summary>
            /// 103329 is the only difference from the player-to-client script message, which
            /// returns 103130.
            /// </summary>
            public override int getId()
            {
                return 103329;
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
            /// Reads scriptId, type and messageData in writing() order; messageData is kept as the
            /// raw string, not parsed.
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
    
namespace MU.Data.Net
{

    /// <summary>
    /// Payload is one byte, isSuccess. Its summary gives 0 for failure and 1 for success; the code
    /// stores and sends any byte value.
    /// </summary>
    public class ResSubmitImproveDataMessage:Message
    {
            private byte _isSuccess;
            public ResSubmitImproveDataMessage()
            {
            }
            /// <summary>
            /// 0失败，1成功
            /// </summary>
            public   byte  isSuccess
            {
                get
                {
                    return  _isSuccess;
                }
                set
                {
                    _isSuccess = value;
                }
            }
            /// <summary>
            /// One writeByte is the whole message body.
            /// </summary>
            protected override bool writing()
            {
                writeByte(isSuccess);
                return true;
            }
            public override int getId()
            {
                return 529117;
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
            /// Reads the single byte back without checking it against 0 or 1.
            /// </summary>
            protected override bool reading()
            {
                    isSuccess = readByte();
                return true;
            }
        }
    }
    
namespace MU.Data.Net
{

    /// <summary>
    /// Payload is one int named type, which its summary calls the card id; the name and the meaning
    /// differ, and the code only moves the number.
    /// </summary>
    public class ResUseMagicSwordCardMessage:Message
    {
            private int _type;
            public ResUseMagicSwordCardMessage()
            {
            }
            /// <summary>
            /// 神剑卡id
            /// </summary>
            public   int  type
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
            /// Writes the single int as the whole body.
            /// </summary>
            protected override bool writing()
            {
                writeInt(type);
                return true;
            }
            public override int getId()
            {
                return 525005;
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
            /// Reads the int back into type and always returns true.
            /// </summary>
            protected override bool reading()
            {
                    type = readInt();
                return true;
            }
        }
    }
    
namespace MU.Data.Net
{

    /// <summary>
    /// Payload is updateInfo as a string followed by type as an int, in that order, which is the
    /// reverse of some other messages here that put numbers before strings.
    /// </summary>
    public class ResVersionUpdateMessage:Message
    {
            private string _updateInfo;
            private int _type;
            public ResVersionUpdateMessage()
            {
            }
            public   string  updateInfo
            {
                get
                {
                    return  _updateInfo;
                }
                set
                {
                    _updateInfo = value;
                }
            }
            public   int  type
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
            /// String first, then int; reading() must keep this order because a string read where
            /// the int was written would not line up.
            /// </summary>
            protected override bool writing()
            {
                writeString(updateInfo);
                writeInt(type);
                return true;
            }
            public override int getId()
            {
                return 103229;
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
            /// Mirror of writing(); updateInfo is read before type.
            /// </summary>
            protected override bool reading()
            {
                    updateInfo = readString();
                    type = readInt();
                return true;
            }
        }
    }
    
namespace MU.Data.Net
{

    /// <summary>
    /// Payload is three ints: curNum, maxNum, vipLv. Nothing checks that curNum is at most maxNum
    /// or that any value is positive; for example 12, 10 and 3 are sent and read exactly as 12, 10
    /// and 3.
    /// </summary>
    public class ResVipPlayerChangeMapToClientMessage:Message
    {
            private int _curNum;
            private int _maxNum;
            private int _vipLv;
            public ResVipPlayerChangeMapToClientMessage()
            {
            }
            /// <summary>
            /// 当前人数
            /// </summary>
            public   int  curNum
            {
                get
                {
                    return  _curNum;
                }
                set
                {
                    _curNum = value;
                }
            }
            /// <summary>
            /// 最大人数
            /// </summary>
            public   int  maxNum
            {
                get
                {
                    return  _maxNum;
                }
                set
                {
                    _maxNum = value;
                }
            }
            /// <summary>
            /// vip等级
            /// </summary>
            public   int  vipLv
            {
                get
                {
                    return  _vipLv;
                }
                set
                {
                    _vipLv = value;
                }
            }
            /// <summary>
            /// The three ints go out in declaration order; all are the same type, so reordering
            /// them would not fail but would move values into the wrong properties on the reading
            /// side.
            /// </summary>
            protected override bool writing()
            {
                writeInt(curNum);
                writeInt(maxNum);
                writeInt(vipLv);
                return true;
            }
            public override int getId()
            {
                return 103132;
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
            /// Mirror of writing(): first int curNum, second maxNum, third vipLv.
            /// </summary>
            protected override bool reading()
            {
                    curNum = readInt();
                    maxNum = readInt();
                    vipLv = readInt();
                return true;
            }
        }
    }
    
namespace MU.Data.Net
{

    /// <summary>
    /// Payload is one int, type, the guide kind per its summary.
    /// </summary>
    public class RespopuGuideMessage:Message
    {
            private int _type;
            public RespopuGuideMessage()
            {
            }
            /// <summary>
            /// 引导类型
            /// </summary>
            public   int  type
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
            /// Writes the single int as the whole body.
            /// </summary>
            protected override bool writing()
            {
                writeInt(type);
                return true;
            }
            public override int getId()
            {
                return 103136;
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
            /// Reads the single int back into type and always returns true.
            /// </summary>
            protected override bool reading()
            {
                    type = readInt();
                return true;
            }
        }
    }
    
namespace MU.Data.Net
{

    /// <summary>
    /// 挂接设置信息
    /// </summary>
    public class PlugSetInfo:Bean
    {
            /// <summary>
            /// PlugSetInfo derives from Bean rather than Message, so it has no getId, getQueue or
            /// getServer and is carried inside a message through writeBean and readBean. Its
            /// payload is six bytes in declaration order. The hp, mp and team values are described
            /// as percentages, but each is a plain byte with no clamp, so 150 or 255 is kept and
            /// sent as is.
            /// </summary>
            private byte _type;
            private byte _hpper;
            private byte _mpper;
            private byte _teamper;
            private byte _function;
            private byte _pickup;
            public PlugSetInfo()
            {
            }
            /// <summary>
            /// 当前挂接类型 0挂机还是 1打坐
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
            /// 自动加血的血量百分比
            /// </summary>
            public   byte  hpper
            {
                get
                {
                    return  _hpper;
                }
                set
                {
                    _hpper = value;
                }
            }
            /// <summary>
            /// 自动加蓝的蓝量百分比
            /// </summary>
            public   byte  mpper
            {
                get
                {
                    return  _mpper;
                }
                set
                {
                    _mpper = value;
                }
            }
            /// <summary>
            /// 回复组队成员血蓝pre 百分比
            /// </summary>
            public   byte  teamper
            {
                get
                {
                    return  _teamper;
                }
                set
                {
                    _teamper = value;
                }
            }
            /// <summary>
            /// 选中功能已经占用一个字节了
            /// </summary>
            public   byte  function
            {
                get
                {
                    return  _function;
                }
                set
                {
                    _function = value;
                }
            }
            /// <summary>
            /// 拾取设置
            /// </summary>
            public   byte  pickup
            {
                get
                {
                    return  _pickup;
                }
                set
                {
                    _pickup = value;
                }
            }
            /// <summary>
            /// Writes the six bytes in the order type, hpper, mpper, teamper, function, pickup. All
            /// six share one type, so this order alone tells the receiver which setting each byte
            /// is.
            /// </summary>
            protected override bool writing()
            {
                writeByte(type);
                writeByte(hpper);
                writeByte(mpper);
                writeByte(teamper);
                writeByte(function);
                writeByte(pickup);
                return true;
            }
            /// <summary>
            /// Mirror of writing(); moving any one of these lines would silently hand its byte to a
            /// different setting.
            /// </summary>
            protected override bool reading()
            {
                    type = readByte();
                    hpper = readByte();
                    mpper = readByte();
                    teamper = readByte();
                    function = readByte();
                    pickup = readByte();
                return true;
            }
        }
    }
    
namespace MU.Data.Net
{

    /// <summary>
    /// Payload is one PlugSetInfo bean, so the message body is exactly the six bytes that
    /// PlugSetInfo writes. ResPlugSetInfoMessage has the same layout with a different id.
    /// </summary>
    public class ReqPlugSetInfoMessage:Message
    {
            private PlugSetInfo _plugsetinfo;
            public ReqPlugSetInfoMessage()
            {
            }
            /// <summary>
            /// 设置信息
            /// </summary>
            public   PlugSetInfo  plugsetinfo
            {
                get
                {
                    return  _plugsetinfo;
                }
                set
                {
                    _plugsetinfo = value;
                }
            }
            /// <summary>
            /// The field starts null, since the constructor creates nothing, so a sender assigns
            /// plugsetinfo before writing; writeBean decides how the bean is emitted.
            /// </summary>
            protected override bool writing()
            {
                writeBean(plugsetinfo);
                return true;
            }
            public override int getId()
            {
                return 131201;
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
            /// readBean&lt;PlugSetInfo&gt;() supplies a bean filled by PlugSetInfo.reading(), which
            /// takes the six bytes in order.
            /// </summary>
            protected override bool reading()
            {
                    plugsetinfo = this.readBean<PlugSetInfo>();
                return true;
            }
        }
    }
    
namespace MU.Data.Net
{

    /// <summary>
    /// Same single PlugSetInfo payload as ReqPlugSetInfoMessage; only the id 131101 differs from
    /// that class's 131201.
    /// </summary>
    public class ResPlugSetInfoMessage:Message
    {
            private PlugSetInfo _plugsetinfo;
            public ResPlugSetInfoMessage()
            {
            }
            /// <summary>
            /// 设置信息
            /// </summary>
            public   PlugSetInfo  plugsetinfo
            {
                get
                {
                    return  _plugsetinfo;
                }
                set
                {
                    _plugsetinfo = value;
                }
            }
            /// <summary>
            /// Emits the bean's six bytes and nothing else.
            /// </summary>
            protected override bool writing()
            {
                writeBean(plugsetinfo);
                return true;
            }
            public override int getId()
            {
                return 131101;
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
            /// Reads the bean back; plugsetinfo is replaced by the bean readBean returns.
            /// </summary>
            protected override bool reading()
            {
                    plugsetinfo = this.readBean<PlugSetInfo>();
                return true;
            }
        }
    }
    
namespace MU.Data.Net
{

    /// <summary>
    /// Carries no fields at all: writing() and reading() write and read nothing and return true, so
    /// the message consists of its id 528330 alone.
    /// </summary>
    public class ReqPrayInfoMessage:Message
    {
            public ReqPrayInfoMessage()
            {
            }
            protected override bool writing()
            {
                return true;
            }
            public override int getId()
            {
                return 528330;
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
    /// Payload is one byte, type. The summary gives 0 and 1 as the two prayer kinds; other byte
    /// values are sent unchanged.
    /// </summary>
    public class ReqPrayMessage:Message
    {
            private byte _type;
            public ReqPrayMessage()
            {
            }
            /// <summary>
            /// 祈求类型。0 金色（50000银两） 1 银色(元宝)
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
            /// One writeByte is the whole body.
            /// </summary>
            protected override bool writing()
            {
                writeByte(type);
                return true;
            }
            public override int getId()
            {
                return 528331;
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
            /// Reads the single byte back into type with no check.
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
    /// Payload is one PrayInfo bean; the message body is whatever PrayInfo's own writing produces,
    /// and its reading must consume exactly that.
    /// </summary>
    public class ResPrayInfoMessage:Message
    {
            private PrayInfo _prayInfo;
            public ResPrayInfoMessage()
            {
            }
            /// <summary>
            /// 祈祷信息
            /// </summary>
            public   PrayInfo  prayInfo
            {
                get
                {
                    return  _prayInfo;
                }
                set
                {
                    _prayInfo = value;
                }
            }
            /// <summary>
            /// Hands prayInfo to writeBean as the only field. The field starts null until a
            /// PrayInfo is assigned.
            /// </summary>
            protected override bool writing()
            {
                writeBean(prayInfo);
                return true;
            }
            public override int getId()
            {
                return 528332;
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
            /// readBean&lt;PrayInfo&gt;() supplies the bean read from the stream and it replaces
            /// prayInfo.
            /// </summary>
            protected override bool reading()
            {
                    prayInfo = this.readBean<PrayInfo>();
                return true;
            }
        }
    }
    
namespace MU.Data.Net
{

    /// <summary>
    /// Payload is two bytes, type then isSuccess. The summary lists results 0 to 4 with 0 as
    /// success, so a value of 0 means success here even though the name suggests a true/false flag.
    /// </summary>
    public class ResPrayMessage:Message
    {
            private byte _type;
            private byte _isSuccess;
            public ResPrayMessage()
            {
            }
            /// <summary>
            /// 祈祷类型 0 金色（50000银两） 1 银色(元宝)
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
            /// 祈祷结果 0 成功 1 全页 2 发送次数限制 3 vip 4 未知原因
            /// </summary>
            public   byte  isSuccess
            {
                get
                {
                    return  _isSuccess;
                }
                set
                {
                    _isSuccess = value;
                }
            }
            /// <summary>
            /// Writes type before isSuccess; both are bytes, so swapping them would not fail but
            /// would swap their meanings.
            /// </summary>
            protected override bool writing()
            {
                writeByte(type);
                writeByte(isSuccess);
                return true;
            }
            /// <summary>
            /// Returns 528333; ResPrayResultToClientMessage returns the same number and has the
            /// same two-byte layout.
            /// </summary>
            public override int getId()
            {
                return 528333;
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
            /// Mirror of writing(): first byte type, second byte isSuccess.
            /// </summary>
            protected override bool reading()
            {
                    type = readByte();
                    isSuccess = readByte();
                return true;
            }
        }
    }
    
namespace MU.Data.Net
{

    /// <summary>
    /// Same fields, same two-byte layout and same id as ResPrayMessage: type then isSuccess, where
    /// isSuccess 0 means success per the summary.
    /// </summary>
    public class ResPrayResultToClientMessage:Message
    {
            private byte _type;
            private byte _isSuccess;
            public ResPrayResultToClientMessage()
            {
            }
            /// <summary>
            /// 祈祷类型 0 金色（50000银两） 1 银色(元宝)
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
            /// 祈祷结果 0 成功 1 全页 2 发送次数限制 3 vip 4 未知原因
            /// </summary>
            public   byte  isSuccess
            {
                get
                {
                    return  _isSuccess;
                }
                set
                {
                    _isSuccess = value;
                }
            }
            /// <summary>
            /// Writes type then isSuccess, matching the order ResPrayMessage uses.
            /// </summary>
            protected override bool writing()
            {
                writeByte(type);
                writeByte(isSuccess);
                return true;
            }
            /// <summary>
            /// 528333 is the same value ResPrayMessage.getId returns.
            /// </summary>
            public override int getId()
            {
                return 528333;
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
            /// Mirror of writing(); reads type first, then isSuccess.
            /// </summary>
            protected override bool reading()
            {
                    type = readByte();
                    isSuccess = readByte();
                return true;
            }
        }
    }
    
namespace MU.Data.Net
{

    /// <summary>
    /// Payload is type and content as strings, subtype as an int, then two lists: values as strings
    /// and goodsinfos as GoodsInfoRes beans. Each list goes out as a writeShort count followed by
    /// that many elements.
    /// </summary>
    public class PersonalNoticeMessage:Message
    {
            private string _type;
            private string _content;
            private int _subtype;
            /// <summary>
            /// Both lists are created with the object, so a fresh instance writes two zero counts
            /// and reading() can Add to them without creating them first. Assigning null through a
            /// setter breaks that: writing() reads .Count directly and would throw.
            /// </summary>
            private List<string> _values = new List<string>();
            private List<GoodsInfoRes> _goodsinfos = new List<GoodsInfoRes>();
            public PersonalNoticeMessage()
            {
            }
            ///<summary>
            /// 通知类型
            ///</summary>
            public   string  type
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
            ///<summary>
            /// 通知内容
            ///</summary>
            public   string  content
            {
                get
                {
                    return  _content;
                }
                set
                {
                    _content = value;
                }
            }
            ///<summary>
            /// 子类型
            ///</summary>
            public   int  subtype
            {
                get
                {
                    return  _subtype;
                }
                set
                {
                    _subtype = value;
                }
            }
            ///<summary>
            /// 通知内容参数
            ///</summary>
            public   List<string>  values
            {
                get
                {
                    return  _values;
                }
                set
                {
                    _values = value;
                }
            }
            public   List<GoodsInfoRes>  goodsinfos
            {
                get
                {
                    return  _goodsinfos;
                }
                set
                {
                    _goodsinfos = value;
                }
            }
            /// <summary>
            /// Writes the three scalar fields, then each list as count plus elements. Example: type
            /// "a", content "b", subtype 7, values ["x","y"] and an empty goodsinfos produce string
            /// a, string b, int 7, short 2, string x, string y, short 0.
            /// </summary>
            protected override bool writing()
            {
                writeString(type);
                writeString(content);
                writeInt(subtype);
                {
                    // The count is taken once before the loop and written ahead of the elements,
                    // so the receiver knows how many strings follow; the braces keep each _size
                    // local to its own list.
                    var _size = values.Count;
                    writeShort(_size);
                    for (int _i = 0; _i < _size; _i++) {
                        writeString(values[_i]);
                    }
                }
                {
                    // Same pattern for the bean list: a short count, then each GoodsInfoRes
                    // written through writeBean in list order.
                    var _size = goodsinfos.Count;
                    writeShort(_size);
                    for (int _i = 0; _i < _size; _i++) {
                        writeBean(goodsinfos[_i]);
                    }
                }
                return true;
            }
            public override int getId()
            {
                return 10901;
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
            /// Reads the fields in writing() order. Each list's elements are read only after its
            /// count, and the values list is fully read before the goodsinfos count.
            /// </summary>
            protected override bool reading()
            {
                    type = readString();
                    content = readString();
                    subtype = readInt();
                    {
                        // The count is read as a short into an int. A zero or negative count runs
                        // no iterations, so the list is left as it was.
                        int _size = readShort();
                        for (int _i = 0; _i < _size; _i++) {
                            // Add appends, so on a new instance the list ends up holding exactly
                            // the strings read; on an instance already holding items, the read
                            // items are added after them.
                            values.Add(readString());
                        }
                    }
                    {
                        int _size = readShort();
                        for (int _i = 0; _i < _size; _i++) {
                            // Each element is a GoodsInfoRes read through readBean and appended in
                            // the order it was written.
                            goodsinfos.Add(this.readBean<GoodsInfoRes>());
                        }
                    }
                return true;
            }
        }
    }
    
namespace MU.Data.Net
{

    /// <summary>
    /// Payload is one int, rewardId, the reward being claimed.
    /// </summary>
    public class ReqRingFindHostGetRewardMessage:Message
    {
            private int _rewardId;
            public ReqRingFindHostGetRewardMessage()
            {
            }
            /// <summary>
            /// 奖励id
            /// </summary>
            public   int  rewardId
            {
                get
                {
                    return  _rewardId;
                }
                set
                {
                    _rewardId = value;
                }
            }
            /// <summary>
            /// Writes the single int as the whole body.
            /// </summary>
            protected override bool writing()
            {
                writeInt(rewardId);
                return true;
            }
            public override int getId()
            {
                return 736060;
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
            /// Reads the int back into rewardId and always returns true.
            /// </summary>
            protected override bool reading()
            {
                    rewardId = readInt();
                return true;
            }
        }
    }
    
namespace MU.Data.Net
{

    /// <summary>
    /// Payload is step as an int, then rewardIds as a short count followed by that many ints.
    /// </summary>
    public class ResRingFindHostMessage:Message
    {
            private int _step;
            /// <summary>
            /// Created with the object so reading() can Add directly and a fresh instance writes a
            /// count of 0.
            /// </summary>
            private List<int> _rewardIds = new List<int>();
            public ResRingFindHostMessage()
            {
            }
            ///<summary>
            /// 轮数
            ///</summary>
            public   int  step
            {
                get
                {
                    return  _step;
                }
                set
                {
                    _step = value;
                }
            }
            ///<summary>
            /// 待领取奖励列表
            ///</summary>
            public   List<int>  rewardIds
            {
                get
                {
                    return  _rewardIds;
                }
                set
                {
                    _rewardIds = value;
                }
            }
            /// <summary>
            /// Example: step 3 with rewardIds [10, 20] is written as int 3, short 2, int 10, int
            /// 20. An empty list is written as int step followed by short 0.
            /// </summary>
            protected override bool writing()
            {
                writeInt(step);
                {
                    var _size = rewardIds.Count;
                    writeShort(_size);
                    for (int _i = 0; _i < _size; _i++) {
                        writeInt(rewardIds[_i]);
                    }
                }
                return true;
            }
            public override int getId()
            {
                return 736161;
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
            /// Reads step, then the count, then that many ints. A zero or negative count adds
            /// nothing; on a reused instance the read ids are appended after any already in the
            /// list.
            /// </summary>
            protected override bool reading()
            {
                    step = readInt();
                    {
                        int _size = readShort();
                        for (int _i = 0; _i < _size; _i++) {
                            rewardIds.Add(readInt());
                        }
                    }
                return true;
            }
        }
    }
namespace MU.Data.Net
{

    /// <summary>
    /// ShopItemInfo is a Bean with 30 serialized fields: 24 ints, 3 strings (moneyType, append,
    /// lostTime) and 3 bytes (hot, discount, buybind). The wire order follows the declaration order
    /// below, and the properties are plain get/set wrappers with no checks, so every value,
    /// including the prices and counts, is sent as stored.
    /// </summary>
    public class ShopItemInfo:Bean
{
            /// <summary>
            /// The first thirteen fields are identifiers and prices: sellId, modelId, index, the
            /// currency name, five current amounts (coin, gold, bindgold, points, contribution) and
            /// four original amounts for coin, gold, bind gold and points.
            /// </summary>
            private int _sellId;
            private int _modelId;
            private int _index;
            private string _moneyType;
            private int _coin;
            private int _gold;
            private int _bindgold;
            private int _points;
            private int _contribution;
            private int _originalCoin;
            private int _originalGold;
            private int _originalBindGold;
            private int _originalPoints;
            private byte _hot;
            private byte _discount;
            private int _strengthen;
            private string _append;
            private string _lostTime;
            private int _duration;
            private byte _buybind;
            /// <summary>
            /// The eight q_ fields are all ints and sit in one block on the wire between buybind
            /// and buy_count.
            /// </summary>
            private int _q_extra_attribute;
            private int _q_lucky;
            private int _q_suitable_level_min;
            private int _q_suitable_level_max;
            private int _q_zhuoyue;
            private int _q_show_level;
            private int _q_souldiamond;
            private int _q_show_souldiamond;
	    /// <summary>
	    /// 玩家当前购买了该物品的次数（只有绝版物品该属性才有用）
	    /// </summary>
            private int _buy_count;
	    /// <summary>
	    /// 玩家能购买该物品的次数（只有绝版物品该属性才有用）
	    /// </summary>
            private int _limit_count;
        /// <summary>
        /// Sets nothing, so the three string fields start null and every number starts at 0 until
        /// assigned or read.
        /// </summary>
        public ShopItemInfo()
{
}
        ///<summary>
        /// 编号
        ///</summary>
        public   int  sellId
        {
            get
            {
                return  _sellId;
            }
            set
            {
                _sellId = value;
            }
        }
        ///<summary>
        /// 模型Id
        ///</summary>
        public   int  modelId
        {
            get
            {
                return  _modelId;
            }
            set
            {
                _modelId = value;
            }
        }
        ///<summary>
        /// 位置
        ///</summary>
        public   int  index
        {
            get
            {
                return  _index;
            }
            set
            {
                _index = value;
            }
        }
        ///<summary>
        /// 购买时使用的货币类型
        ///</summary>
        public   string  moneyType
        {
            get
            {
                return  _moneyType;
            }
            set
            {
                _moneyType = value;
            }
        }
        ///<summary>
        /// 购买所用银子数量
        ///</summary>
        public   int  coin
        {
            get
            {
                return  _coin;
            }
            set
            {
                _coin = value;
            }
        }
        ///<summary>
        /// 购买所用元宝数量
        ///</summary>
        public   int  gold
        {
            get
            {
                return  _gold;
            }
            set
            {
                _gold = value;
            }
        }
        ///<summary>
        /// 购买所用绑定元宝数量
        ///</summary>
        public   int  bindgold
        {
            get
            {
                return  _bindgold;
            }
            set
            {
                _bindgold = value;
            }
        }
        ///<summary>
        /// 购买所用积分数量
        ///</summary>
        public   int  points
        {
            get
            {
                return  _points;
            }
            set
            {
                _points = value;
            }
        }
        ///<summary>
        /// 购买所用帮贡数量
        ///</summary>
        public   int  contribution
        {
            get
            {
                return  _contribution;
            }
            set
            {
                _contribution = value;
            }
        }
        ///<summary>
        /// 原始银子价格
        ///</summary>
        public   int  originalCoin
        {
            get
            {
                return  _originalCoin;
            }
            set
            {
                _originalCoin = value;
            }
        }
        ///<summary>
        /// 原始元宝价格
        ///</summary>
        public   int  originalGold
        {
            get
            {
                return  _originalGold;
            }
            set
            {
                _originalGold = value;
            }
        }
        ///<summary>
        /// 原始绑定元宝价格
        ///</summary>
        public   int  originalBindGold
        {
            get
            {
                return  _originalBindGold;
            }
            set
            {
                _originalBindGold = value;
            }
        }
        ///<summary>
        /// 原始积分价格
        ///</summary>
        public   int  originalPoints
        {
            get
            {
                return  _originalPoints;
            }
            set
            {
                _originalPoints = value;
            }
        }
        ///<summary>
        /// 是否热销 1表示热销，0表示其他
        ///</summary>
        public   byte  hot
        {
            get
            {
                return  _hot;
            }
            set
            {
                _hot = value;
            }
        }
        ///<summary>
        /// 0 正常显示/1 特价/2 新品
        ///</summary>
        public   byte  discount
        {
            get
            {
                return  _discount;
            }
            set
            {
                _discount = value;
            }
        }
        ///<summary>
        /// 强化等级-点化等级
        ///</summary>
        public   int  strengthen
        {
            get
            {
                return  _strengthen;
            }
            set
            {
                _strengthen = value;
            }
        }
        ///<summary>
        /// 折扣文字
        ///</summary>
        public   string  append
        {
            get
            {
                return  _append;
            }
            set
            {
                _append = value;
            }
        }
        ///<summary>
        /// 特价时间
        ///</summary>
        public   string  lostTime
        {
            get
            {
                return  _lostTime;
            }
            set
            {
                _lostTime = value;
            }
        }
        ///<summary>
        /// 时效性(分)
        ///</summary>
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
        ///<summary>
        /// 1表示绑定，0表示不绑定
        ///</summary>
        public   byte  buybind
        {
            get
            {
                return  _buybind;
            }
            set
            {
                _buybind = value;
            }
        }
        /// <summary>
        /// 装备额外属性
        /// </summary>
        public int q_extra_attribute
        {
            get
            {
                return _q_extra_attribute;
            }
            set
            {
                _q_extra_attribute = value;
            }
        }
        /// <summary>
        /// 装备幸运
        /// </summary>
        public int q_lucky
        {
            get
            {
                return _q_lucky;
            }
            set
            {
                _q_lucky = value;
            }
        }
        /// <summary>
        /// 装备限制等级
        /// </summary>
        public int q_suitable_level_min
        {
            get
            {
                return _q_suitable_level_min;
            }
            set
            {
                _q_suitable_level_min = value;
            }
        }
        /// <summary>
        /// 装备上限等级
        /// </summary>
        public int q_suitable_level_max
        {
            get
            {
                return _q_suitable_level_max;
            }
            set
            {
                _q_suitable_level_max = value;
            }
        }
        /// <summary>
        /// 统率值
        /// </summary>
        public int q_zhuoyue
        {
            get
            {
                return _q_zhuoyue;
            }
            set
            {
                _q_zhuoyue = value;
            }
        }
        /// <summary>
        /// 显示等级
        /// </summary>
        public int q_show_level
        {
            get
            {
                return _q_show_level;
            }
            set
            {
                _q_show_level = value;
            }
        }
        /// <summary>
        /// 魂钻加成百分比
        /// </summary>
        public int q_souldiamond
        {
            get
            {
                return _q_souldiamond;
            }
            set
            {
                _q_souldiamond = value;
            }
        }
        /// <summary>
        /// 魂钻值
        /// </summary>
        public int q_show_souldiamond
        {
            get
            {
                return _q_show_souldiamond;
            }
            set
            {
                _q_show_souldiamond = value;
            }
        }

/// <summary>
/// Gets or sets the buy_count.
/// </summary>
/// <value>The buy_count.</value>
public int buy_count
{ 
    get
    {
        return _buy_count;
    }
    set
    {
        _buy_count = value;
    }
}

    
/// <summary>
/// Gets or sets the limit_count.
/// </summary>
/// <value>The limit_count.</value>
public int limit_count
{ 
    get
    {
        return _limit_count;
    }
    set
    {
        _limit_count = value;
    }
}

            /// <summary>
            /// Writes all 30 fields in declaration order. Field kinds alternate (string moneyType
            /// after three ints, two bytes after the original prices, two strings after
            /// strengthen), so reading() must use the same method at each position, not just the
            /// same field order.
            /// </summary>
            protected override bool writing()
            {
                writeInt(sellId);
                writeInt(modelId);
                writeInt(index);
                // moneyType is the only string among the leading fields and comes right after
                // sellId, modelId and index.
                writeString(moneyType);
                writeInt(coin);
                writeInt(gold);
                writeInt(bindgold);
                writeInt(points);
                writeInt(contribution);
                writeInt(originalCoin);
                writeInt(originalGold);
                writeInt(originalBindGold);
                writeInt(originalPoints);
                // hot and discount are single bytes; hot uses 1 for hot-selling and discount uses
                // 0, 1 or 2 per their summaries, with no checks.
                writeByte(hot);
                writeByte(discount);
                writeInt(strengthen);
                // append and lostTime are two consecutive strings, so their relative order is what
                // tells them apart.
                writeString(append);
                writeString(lostTime);
                writeInt(duration);
                writeByte(buybind);
            // The eight q_ ints follow buybind in declaration order; all share one type, so moving
            // any of them would shift values into the wrong property without an error.
            writeInt(q_extra_attribute);
            writeInt(q_lucky);
            writeInt(q_suitable_level_min);
            writeInt(q_suitable_level_max);
            writeInt(q_zhuoyue);
            writeInt(q_show_level);
            writeInt(q_souldiamond);
            writeInt(q_show_souldiamond);
        		// buy_count and limit_count are the last two ints of the bean; reading() reads
        		// them last as well.
        		writeInt(buy_count);
        		writeInt(limit_count);
                return true;
            }
            /// <summary>
            /// Mirror of writing(): 30 reads with the same method at each position. Inserting a
            /// field in one method but not the other shifts every later field, and a string read
            /// where an int was written breaks all reads after it.
            /// </summary>
            protected override bool reading()
            {
                    sellId = readInt();
                    modelId = readInt();
                    index = readInt();
                    // Read as a string at the fourth position, matching writeString(moneyType).
                    moneyType = readString();
                    coin = readInt();
                    gold = readInt();
                    bindgold = readInt();
                    points = readInt();
                    contribution = readInt();
                    originalCoin = readInt();
                    originalGold = readInt();
                    originalBindGold = readInt();
                    originalPoints = readInt();
                    // hot and discount are read as bytes, matching the two writeByte calls.
                    hot = readByte();
                    discount = readByte();
                    strengthen = readInt();
                    append = readString();
                    lostTime = readString();
                    duration = readInt();
                    // buybind is the third and last byte field; the q_ int block starts right
                    // after it.
                    buybind = readByte();
            q_extra_attribute = readInt();
            q_lucky = readInt();
            q_suitable_level_min = readInt();
            q_suitable_level_max = readInt();
            q_zhuoyue = readInt();
            q_show_level = readInt();
            q_souldiamond = readInt();
            q_show_souldiamond = readInt();
    				// buy_count and limit_count close the bean, so whatever the stream holds after
    				// them belongs to the enclosing payload.
    				buy_count = readInt();
    				limit_count = readInt();
                return true;
            }
        }
    }

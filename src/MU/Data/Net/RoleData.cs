/*
 * Defines mail data: MailDetailInfo and MailSummaryItem are Bean records with no id, and the
 * remaining classes are messages with ids between 124103 and 124251. Each type's reading() and
 * writing() walk its fields in one fixed order, and every list is framed as a short count followed
 * by its entries, so the two methods of a type must stay mirrored. ResMailGetItemToClientMessage
 * nests a whole MailDetailInfo, which in turn nests a counted list of ItemInfo beans. As a result,
 * a change to either bean's layout moves every field that follows it in the enclosing message.
 */
using System;
using System.Collections.Generic;
namespace MU.Data.Net
{
    /// <summary>
    /// A Bean rather than a Message, so it has no getId and travels only inside messages through
    /// readBean and writeBean. Its layout is three longs, four strings, then a mix of bytes and
    /// ints, then a counted ItemInfo list.
    /// </summary>
    public class MailDetailInfo : Bean
    {
        private long _mailid;
        private long _senderid;
        private long _receiverid;
        private string _szSenderName;
        private string _szReceiverName;
        private string _szTitle;
        private string _szNotice;
        private byte _btRead;
        private byte _btGoldType;
        private int _nGold;
        private byte _btAccessory;
        private int _nSendTime;
        private byte _btSystem;
        private byte _btReturn;
        /// <summary>
        /// Starts as an empty list so that reading() can append to it and writing() can take Count
        /// without a null check.
        /// </summary>
        private List<ItemInfo> _itemlist = new List<ItemInfo>();
        public MailDetailInfo() { }
        public long mailid
        {
            get
            {
                return (_mailid);
            }
            set
            {
                _mailid = value;
            }
        }
        public long senderid
        {
            get
            {
                return (_senderid);
            }
            set
            {
                _senderid = value;
            }
        }
        public long receiverid
        {
            get
            {
                return (_receiverid);
            }
            set
            {
                _receiverid = value;
            }
        }
        public string szSenderName
        {
            get
            {
                return (_szSenderName);
            }
            set
            {
                _szSenderName = value;
            }
        }
        public string szReceiverName
        {
            get
            {
                return (_szReceiverName);
            }
            set
            {
                _szReceiverName = value;
            }
        }
        public string szTitle
        {
            get
            {
                return (_szTitle);
            }
            set
            {
                _szTitle = value;
            }
        }
        public string szNotice
        {
            get
            {
                return (_szNotice);
            }
            set
            {
                _szNotice = value;
            }
        }
        public byte btRead
        {
            get
            {
                return (_btRead);
            }
            set
            {
                _btRead = value;
            }
        }
        public byte btGoldType
        {
            get
            {
                return (_btGoldType);
            }
            set
            {
                _btGoldType = value;
            }
        }
        public int nGold
        {
            get
            {
                return (_nGold);
            }
            set
            {
                _nGold = value;
            }
        }
        public byte btAccessory
        {
            get
            {
                return (_btAccessory);
            }
            set
            {
                _btAccessory = value;
            }
        }
        public int nSendTime
        {
            get
            {
                return (_nSendTime);
            }
            set
            {
                _nSendTime = value;
            }
        }
        public byte btSystem
        {
            get
            {
                return (_btSystem);
            }
            set
            {
                _btSystem = value;
            }
        }
        public byte btReturn
        {
            get
            {
                return (_btReturn);
            }
            set
            {
                _btReturn = value;
            }
        }
        public List<ItemInfo> itemlist
        {
            get
            {
                return (_itemlist);
            }
            set
            {
                _itemlist = value;
            }
        }
        /// <summary>
        /// The field order here is the wire format and must match writing() step by step: mailid,
        /// senderid, receiverid, the four strings, btRead, btGoldType, nGold, btAccessory,
        /// nSendTime, btSystem, btReturn, then the item list. Bytes and ints alternate, so using
        /// the wrong width for any one field would misplace every field after it.
        /// </summary>
        protected override bool reading()
        {
            int count_itemlist;
            mailid = readLong();
            senderid = readLong();
            receiverid = readLong();
            szSenderName = readString();
            szReceiverName = readString();
            szTitle = readString();
            szNotice = readString();
            btRead = readByte();
            btGoldType = readByte();
            nGold = readInt();
            btAccessory = readByte();
            nSendTime = readInt();
            btSystem = readByte();
            btReturn = readByte();
            // The ItemInfo count comes last, after all the fixed fields. A count of 3 appends
            // three ItemInfo beans to itemlist, after any entries it already holds.
            count_itemlist = readShort();
            for (int a = 0; a < count_itemlist; a++)
            {
                itemlist.Add(readBean<ItemInfo>());
            }
            return true;
        }
        /// <summary>
        /// writing() must emit exactly the sequence that reading() expects. The item count is taken
        /// from itemlist.Count, so it always matches the beans that follow.
        /// </summary>
        protected override bool writing()
        {
            writeLong(mailid);
            writeLong(senderid);
            writeLong(receiverid);
            writeString(szSenderName);
            writeString(szReceiverName);
            writeString(szTitle);
            writeString(szNotice);
            writeByte(btRead);
            writeByte(btGoldType);
            writeInt(nGold);
            writeByte(btAccessory);
            writeInt(nSendTime);
            writeByte(btSystem);
            writeByte(btReturn);
            writeShort(itemlist.Count);
            for (int a = 0; a < itemlist.Count; a++)
            {
                writeBean(itemlist[a]);
            }
            return true;
        }
    }
    /// <summary>
    /// A bean of two ints, itemid then itemnum, read and written in that order. Both are ints, so
    /// only their position tells them apart.
    /// </summary>
    public class MailSummaryItem : Bean
    {
        private int _itemid;
        private int _itemnum;
        public MailSummaryItem() { }
        public int itemid
        {
            get
            {
                return (_itemid);
            }
            set
            {
                _itemid = value;
            }
        }
        public int itemnum
        {
            get
            {
                return (_itemnum);
            }
            set
            {
                _itemnum = value;
            }
        }
        protected override bool reading()
        {
            itemid = readInt();
            itemnum = readInt();
            return true;
        }
        protected override bool writing()
        {
            writeInt(itemid);
            writeInt(itemnum);
            return true;
        }
    }
    /// <summary>
    /// Message 124155, carrying a byte flag btdeleteall and a list of long mail ids. writing()
    /// sends the flag, then the id count as a short, then each id, and reading() mirrors that.
    /// </summary>
    public class ReqMailDeleteMailToServerMessage : Message
    {
        private byte _btdeleteall;
        /// <summary>
        /// Holds raw longs rather than beans, so each entry goes through readLong and writeLong
        /// directly.
        /// </summary>
        private List<long> _deleteMailIdList = new List<long>();
        public ReqMailDeleteMailToServerMessage() { }
        public byte btdeleteall
        {
            get
            {
                return (_btdeleteall);
            }
            set
            {
                _btdeleteall = value;
            }
        }
        public List<long> deleteMailIdList
        {
            get
            {
                return (_deleteMailIdList);
            }
            set
            {
                _deleteMailIdList = value;
            }
        }
        public override int getId()
        {
            return 124155;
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
        /// The flag is read before the list, and both are always present on the wire even when the
        /// list is empty. A flag with no ids reads as byte, short 0.
        /// </summary>
        protected override bool reading()
        {
            int count_deleteMailIdList;
            btdeleteall = readByte();
            count_deleteMailIdList = readShort();
            for (int a = 0; a < count_deleteMailIdList; a++)
            {
                deleteMailIdList.Add(readLong());
            }
            return true;
        }
        protected override bool writing()
        {
            writeByte(btdeleteall);
            writeShort(deleteMailIdList.Count);
            for (int a = 0; a < deleteMailIdList.Count; a++)
            {
                writeLong(deleteMailIdList[a]);
            }
            return true;
        }
    }
    /// <summary>
    /// Message 124153, carrying two longs, mailid then itemid, in that order in both directions.
    /// Both are longs, so a swapped read would raise no error but would exchange the two values.
    /// </summary>
    public class ReqMailGetItemToServerMessage : Message
    {
        private long _mailid;
        private long _itemid;
        public ReqMailGetItemToServerMessage() { }
        public long mailid
        {
            get
            {
                return (_mailid);
            }
            set
            {
                _mailid = value;
            }
        }
        public long itemid
        {
            get
            {
                return (_itemid);
            }
            set
            {
                _itemid = value;
            }
        }
        public override int getId()
        {
            return 124153;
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
            mailid = readLong();
            itemid = readLong();
            return true;
        }
        protected override bool writing()
        {
            writeLong(mailid);
            writeLong(itemid);
            return true;
        }
    }
    /// <summary>
    /// Message 124158, with a list of long mail ids and one long itemid. The field _itemid is
    /// declared first, but on the wire the list comes first: the count as a short, then the ids,
    /// then itemid.
    /// </summary>
    public class ReqMailListGetItemToServerMessage : Message
    {
        private long _itemid;
        private List<long> _mailidlist = new List<long>();
        public ReqMailListGetItemToServerMessage() { }
        public List<long> mailidlist
        {
            get
            {
                return (_mailidlist);
            }
            set
            {
                _mailidlist = value;
            }
        }
        public long itemid
        {
            get
            {
                return (_itemid);
            }
            set
            {
                _itemid = value;
            }
        }
        public override int getId()
        {
            return 124158;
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
        /// itemid can be read only after the whole list has been consumed. A list of 2 ids reads as
        /// short 2, long, long, then the long itemid.
        /// </summary>
        protected override bool reading()
        {
            int count_mailidlist;
            count_mailidlist = readShort();
            for (int a = 0; a < count_mailidlist; a++)
            {
                mailidlist.Add(readLong());
            }
            itemid = readLong();
            return true;
        }
        protected override bool writing()
        {
            writeShort(mailidlist.Count);
            for (int a = 0; a < mailidlist.Count; a++)
            {
                writeLong(mailidlist[a]);
            }
            writeLong(itemid);
            return true;
        }
    }
    /// <summary>
    /// Message 124152, carrying a single long mailid as its whole body.
    /// </summary>
    public class ReqMailQueryDetailToServerMessage : Message
    {
        private long _mailid;
        public ReqMailQueryDetailToServerMessage() { }
        public long mailid
        {
            get
            {
                return (_mailid);
            }
            set
            {
                _mailid = value;
            }
        }
        public override int getId()
        {
            return 124152;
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
            mailid = readLong();
            return true;
        }
        protected override bool writing()
        {
            writeLong(mailid);
            return true;
        }
    }
    /// <summary>
    /// Message 124151, with no payload: reading() and writing() move no data and return true, so
    /// only the id is sent.
    /// </summary>
    public class ReqMailQueryListToServerMessage : Message
    {
        public ReqMailQueryListToServerMessage() { }
        public override int getId()
        {
            return 124151;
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
        protected override bool writing()
        {
            return true;
        }
    }
    /// <summary>
    /// Message 124156, carrying one string szName, written with writeString and read back with
    /// readString.
    /// </summary>
    public class ReqMailQueryUserToServerMessage : Message
    {
        private string _szName;
        public ReqMailQueryUserToServerMessage() { }
        public string szName
        {
            get
            {
                return (_szName);
            }
            set
            {
                _szName = value;
            }
        }
        public override int getId()
        {
            return 124156;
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
            szName = readString();
            return true;
        }
        protected override bool writing()
        {
            writeString(szName);
            return true;
        }
    }
    /// <summary>
    /// Message 124157, carrying a single long mailid. It has the same layout as the 124152 message
    /// but a different id.
    /// </summary>
    public class ReqMailReturnToServerMessage : Message
    {
        private long _mailid;
        public ReqMailReturnToServerMessage() { }
        public long mailid
        {
            get
            {
                return (_mailid);
            }
            set
            {
                _mailid = value;
            }
        }
        public override int getId()
        {
            return 124157;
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
            mailid = readLong();
            return true;
        }
        protected override bool writing()
        {
            writeLong(mailid);
            return true;
        }
    }
    /// <summary>
    /// Message 124154, made of three strings (szReceiverName, szTitle, szNotice), a byte
    /// btGoldType, an int nGold and a counted list of long item ids, in that order on the wire. Its
    /// item list holds longs, while MailDetailInfo's list holds ItemInfo beans.
    /// </summary>
    public class ReqMailSendNewMailToServerMessage : Message
    {
        private string _szReceiverName;
        private string _szTitle;
        private string _szNotice;
        private byte _btGoldType;
        private int _nGold;
        private List<long> _itemidlist = new List<long>();
        public ReqMailSendNewMailToServerMessage() { }
        public string szReceiverName
        {
            get
            {
                return (_szReceiverName);
            }
            set
            {
                _szReceiverName = value;
            }
        }
        public string szTitle
        {
            get
            {
                return (_szTitle);
            }
            set
            {
                _szTitle = value;
            }
        }
        public string szNotice
        {
            get
            {
                return (_szNotice);
            }
            set
            {
                _szNotice = value;
            }
        }
        public byte btGoldType
        {
            get
            {
                return (_btGoldType);
            }
            set
            {
                _btGoldType = value;
            }
        }
        public int nGold
        {
            get
            {
                return (_nGold);
            }
            set
            {
                _nGold = value;
            }
        }
        public List<long> itemidlist
        {
            get
            {
                return (_itemidlist);
            }
            set
            {
                _itemidlist = value;
            }
        }
        public override int getId()
        {
            return 124154;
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
        /// The list count is read after nGold. With no items the stream is string, string, string,
        /// byte, int, short 0.
        /// </summary>
        protected override bool reading()
        {
            int count_itemidlist;
            szReceiverName = readString();
            szTitle = readString();
            szNotice = readString();
            btGoldType = readByte();
            nGold = readInt();
            count_itemidlist = readShort();
            for (int a = 0; a < count_itemidlist; a++)
            {
                itemidlist.Add(readLong());
            }
            return true;
        }
        protected override bool writing()
        {
            writeString(szReceiverName);
            writeString(szTitle);
            writeString(szNotice);
            writeByte(btGoldType);
            writeInt(nGold);
            writeShort(itemidlist.Count);
            for (int a = 0; a < itemidlist.Count; a++)
            {
                writeLong(itemidlist[a]);
            }
            return true;
        }
    }
    /// <summary>
    /// Message 124251, carrying a long playerid followed by a byte btErrorCode, in that order in
    /// both directions.
    /// </summary>
    public class ReqMailSendSystemMailToWorldMessage : Message
    {
        private long _playerid;
        private byte _btErrorCode;
        public ReqMailSendSystemMailToWorldMessage() { }
        public long playerid
        {
            get
            {
                return (_playerid);
            }
            set
            {
                _playerid = value;
            }
        }
        public byte btErrorCode
        {
            get
            {
                return (_btErrorCode);
            }
            set
            {
                _btErrorCode = value;
            }
        }
        public override int getId()
        {
            return 124251;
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
            playerid = readLong();
            btErrorCode = readByte();
            return true;
        }
        protected override bool writing()
        {
            writeLong(playerid);
            writeByte(btErrorCode);
            return true;
        }
    }
    /// <summary>
    /// Message 124103, combining a byte btErrorCode, a long itemid, a full MailDetailInfo bean and
    /// a short-counted list of int item ids, in that order. The nested bean is read with readBean,
    /// so its whole field sequence, including its own ItemInfo list, sits between itemid and the
    /// itemIds count.
    /// </summary>
    public class ResMailGetItemToClientMessage : Message
    {
        private byte _btErrorCode;
        private long _itemid;
        /// <summary>
        /// Unlike the list fields, this one has no initialiser, so it stays null until reading() or
        /// a caller sets it.
        /// </summary>
        private MailDetailInfo _mailDetail;
        private List<int> _itemIds = new List<int>();
        public ResMailGetItemToClientMessage() { }
        public byte btErrorCode
        {
            get
            {
                return (_btErrorCode);
            }
            set
            {
                _btErrorCode = value;
            }
        }
        public long itemid
        {
            get
            {
                return (_itemid);
            }
            set
            {
                _itemid = value;
            }
        }
        public MailDetailInfo mailDetail
        {
            get
            {
                return (_mailDetail);
            }
            set
            {
                _mailDetail = value;
            }
        }
        public List<int> itemIds
        {
            get
            {
                return (_itemIds);
            }
            set
            {
                _itemIds = value;
            }
        }
        public override int getId()
        {
            return 124103;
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
        /// The itemIds count can be read only after the whole MailDetailInfo has been consumed. Any
        /// change to MailDetailInfo's layout therefore moves where this count sits.
        /// </summary>
        protected override bool reading()
        {
            int count_itemIds;
            btErrorCode = readByte();
            itemid = readLong();
            mailDetail = readBean<MailDetailInfo>();
            count_itemIds = readShort();
            for (int a = 0; a < count_itemIds; a++)
            {
                itemIds.Add(readInt());
            }
            return true;
        }
        /// <summary>
        /// Writing mirrors reading: the error byte, itemid, the nested bean through writeBean, then
        /// itemIds.Count and each int.
        /// </summary>
        protected override bool writing()
        {
            writeByte(btErrorCode);
            writeLong(itemid);
            writeBean(mailDetail);
            writeShort(itemIds.Count);
            for (int a = 0; a < itemIds.Count; a++)
            {
                writeInt(itemIds[a]);
            }
            return true;
        }
    }
    /// <summary>
    /// Message 124110, carrying one int nCount as its entire body.
    /// </summary>
    public class ResMailGetNewMailToClientMessage : Message
    {
        private int _nCount;
        public ResMailGetNewMailToClientMessage() { }
        public int nCount
        {
            get
            {
                return (_nCount);
            }
            set
            {
                _nCount = value;
            }
        }
        public override int getId()
        {
            return 124110;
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
            nCount = readInt();
            return true;
        }
        protected override bool writing()
        {
            writeInt(nCount);
            return true;
        }
    }
}

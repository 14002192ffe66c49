/*
 * Message with id 740204 that holds a marketplace search filter of fifteen fields: one string,
 * nine ints and five bytes. writing() sends the fields in declaration order and reading() reads
 * them back the same way. The wire width is chosen per field rather than by C# type, which matters
 * for start and end. ResMarketingQueryMessage echoes a start value, and it too is sent as a short.
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
    public class ReqMarketingQueryMessage : Message
    {
        /// <summary>
        /// The first field on the wire and the only string in the body.
        /// </summary>
        private string _goodsname;
        private int _q_job_limit;
        /// <summary>
        /// intensify, addAttribut, zhuoyue, quality and needPassword are single bytes, each written
        /// with writeByte at its own fixed position.
        /// </summary>
        private byte _intensify;
        private int _q_kind;
        private int _q_type;
        private byte _addAttribut;
        private byte _zhuoyue;
        private int _steplv;
        /// <summary>
        /// start and end are ints in memory but are sent with writeShort and read with readShort,
        /// so both must stay within the short range. A value such as 40000 is above the largest
        /// short, 32767.
        /// </summary>
        private int _start;
        private int _end;
        private int _sort;
        /// <summary>
        /// Used under this name as it stands. It goes on the wire as an int straight after sort.
        /// </summary>
        private int _mondelId;
        private byte _quality;
        private byte _needPassword;
        /// <summary>
        /// The final field on the wire, written as an int after needPassword.
        /// </summary>
        private int _q_type_II;
        public string goodsname
        {
            get
            {
                return _goodsname;
            }
            set
            {
                _goodsname = value;
            }
        }
        public int q_job_limit
        {
            get
            {
                return _q_job_limit;
            }
            set
            {
                _q_job_limit = value;
            }
        }
        public byte intensify
        {
            get
            {
                return _intensify;
            }
            set
            {
                _intensify = value;
            }
        }
        public int q_kind
        {
            get
            {
                return _q_kind;
            }
            set
            {
                _q_kind = value;
            }
        }
        public int q_type
        {
            get
            {
                return _q_type;
            }
            set
            {
                _q_type = value;
            }
        }
        public byte addAttribut
        {
            get
            {
                return _addAttribut;
            }
            set
            {
                _addAttribut = value;
            }
        }
        public byte zhuoyue
        {
            get
            {
                return _zhuoyue;
            }
            set
            {
                _zhuoyue = value;
            }
        }
        public int steplv
        {
            get
            {
                return _steplv;
            }
            set
            {
                _steplv = value;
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
        public int sort
        {
            get
            {
                return _sort;
            }
            set
            {
                _sort = value;
            }
        }
        public int mondelId
        {
            get
            {
                return _mondelId;
            }
            set
            {
                _mondelId = value;
            }
        }
        public byte quality
        {
            get
            {
                return _quality;
            }
            set
            {
                _quality = value;
            }
        }
        public byte needPassword
        {
            get
            {
                return _needPassword;
            }
            set
            {
                _needPassword = value;
            }
        }
        public int q_type_II
        {
            get
            {
                return _q_type_II;
            }
            set
            {
                _q_type_II = value;
            }
        }
        #region Reading and Writing
        /// <summary>
        /// Wire sequence: string, int, byte, int, int, byte, byte, int, short, short, int, int,
        /// byte, byte, int. reading() must repeat this exact sequence, because one mismatched width
        /// shifts every later field.
        /// </summary>
        protected override bool writing()
        {
            /*in goodsname*/
            writeString(goodsname);
            /*in q_job_limit*/
            writeInt(q_job_limit);
            /*in intensify*/
            writeByte(intensify);
            /*in q_kind*/
            writeInt(q_kind);
            /*in q_type*/
            writeInt(q_type);
            /*in addAttribut*/
            writeByte(addAttribut);
            /*in zhuoyue*/
            writeByte(zhuoyue);
            /*in steplv*/
            writeInt(steplv);
            /*in start*/
            writeShort(start);
            /*in end*/
            writeShort(end);
            /*in sort*/
            writeInt(sort);
            /*in mondelId*/
            writeInt(mondelId);
            /*in quality*/
            writeByte(quality);
            /*in needPassword*/
            writeByte(needPassword);
            /*in q_type_II*/
            writeInt(q_type_II);
            return true;
        }
        #endregion
        #region MessageInterface
        public override int getId()
        {
            return 740204;
        }
        public string getQueue()
        {
            return null;
        }
        public string getServer()
        {
            return null;
        }
        #endregion
        #region Reading and Writing
        /// <summary>
        /// Fills the properties in writing()'s order. start and end come back from readShort and
        /// widen into their int properties.
        /// </summary>
        protected override bool reading()
        {
            this.goodsname = this.readString();
            this.q_job_limit = this.readInt();
            this.intensify = this.readByte();
            this.q_kind = this.readInt();
            this.q_type = this.readInt();
            this.addAttribut = this.readByte();
            this.zhuoyue = this.readByte();
            this.steplv = this.readInt();
            this.start = this.readShort();
            this.end = this.readShort();
            this.sort = this.readInt();
            this.mondelId = this.readInt();
            this.quality = this.readByte();
            this.needPassword = this.readByte();
            this.q_type_II = this.readInt();
            return true;
        }
        #endregion
    }
}

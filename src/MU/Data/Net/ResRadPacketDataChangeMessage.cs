/*
 * Message carrying an operationType byte followed by a full RedpacketInfo bean. writing and
 * reading handle the byte first and the bean second, and getId returns the fixed type identifier.
 */
namespace MU.Data.Net
{
    public class ResRadPacketDataChangeMessage : Message
    {
        /// <summary>
        /// Carried as a raw byte; nothing here interprets its values.
        /// </summary>
        private byte _operationType;
        private RedpacketInfo _info;
        public ResRadPacketDataChangeMessage()
        {
        }

        public byte operationType
        {
            get
            {
                return _operationType;
            }
            set
            {
                _operationType = value;
            }
        }

        public RedpacketInfo info
        {
            get
            {
                return _info;
            }
            set
            {
                _info = value;
            }
        }

        protected override bool writing()
        {
            writeByte(operationType);
            writeBean(info);
            return true;
        }
        public override int getId()
        {
            return 730369;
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
            operationType = readByte();
            // The bean is read after operationType, mirroring the order in writing.
            info = readBean<RedpacketInfo>();
            return true;
        }

    }
}

/*
 * Message carrying one RedpacketLog bean, written through writeBean and rebuilt by readBean. getId
 * returns the constant type identifier.
 */
namespace MU.Data.Net
{
    public class ResRadPacketLogAppendMessage : Message
    {
        private RedpacketLog _log;
        public ResRadPacketLogAppendMessage()
        {
        }

        public RedpacketLog log
        {
            get
            {
                return _log;
            }
            set
            {
                _log = value;
            }
        }

        protected override bool writing()
        {
            // The single entry has the same layout as each element of ResRadPacketLogListMessage's
            // logList: an int time, an int typeId, then a PlayerInfoParam bean.
            writeBean(log);
            return true;
        }
        public override int getId()
        {
            return 730371;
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
            log = readBean<RedpacketLog>();
            return true;
        }

    }
}

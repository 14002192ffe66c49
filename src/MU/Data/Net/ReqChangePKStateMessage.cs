/*
 * Request with two ints, pkState then auto, written and read in that order. getId() returns
 * 103204.
 */
namespace MU.Data.Net
{
    /// <summary>切换PK状态</summary>
    public class ReqChangePKStateMessage : Message
    {
        private int _pkState;
        /// <summary>PK状态</summary>
        public int pkState { get { return _pkState; } set { _pkState = value; } }

        /// <summary>
        /// Sent as a full int after pkState, and reading() takes it second. Reordering the two on
        /// one side would still parse but would swap their meanings.
        /// </summary>
        private int _auto;
        /// <summary>自动取消托管</summary>
        public int auto { get { return _auto; } set { _auto = value; } }


        public ReqChangePKStateMessage()
        {
        }

        protected override bool writing()
        {
            writeInt(pkState);
            writeInt(auto);
            return true;
        }

        public override int getId()
        {
            return 103204;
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
            pkState = readInt();
            auto = readInt();
            return true;
        }
    }
}

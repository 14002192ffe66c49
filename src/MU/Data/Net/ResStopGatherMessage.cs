/*
 * Response carrying a long player id, an int task model id and a one-byte success flag, written
 * and read in that order. getId() returns 120113.
 */
namespace MU.Data.Net
{
    /// <summary>返回停止采集</summary>
    public class ResStopGatherMessage : Message
    {
        private long _playerId;
        /// <summary>角色ID</summary>
        public long playerId { get { return _playerId; } set { _playerId = value; } }

        private int _taskModelId;
        /// <summary>任务ID</summary>
        public int taskModelId { get { return _taskModelId; } set { _taskModelId = value; } }

        /// <summary>
        /// Success is a byte here, while ResStopOccupyMessage uses a bool for the same idea, so
        /// each class needs its matching read and write calls. Byte values other than the two named
        /// pass through unchanged.
        /// </summary>
        private byte _success;
        /// <summary>是否成功 1成功 0失败</summary>
        public byte success { get { return _success; } set { _success = value; } }


        public ResStopGatherMessage()
        {
        }

        protected override bool writing()
        {
            writeLong(playerId);
            writeInt(taskModelId);
            writeByte(success);
            return true;
        }

        public override int getId()
        {
            return 120113;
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
            playerId = readLong();
            taskModelId = readInt();
            success = readByte();
            return true;
        }
    }
}


namespace MU.Data.Net
{  
    /// <summary>
    /// Task finish result. type picks main, daily or repeating; finishType is 1 for failure and 2
    /// for completion.
    /// </summary>
    public class ResTaskFinishMessage : Message
    {
        private byte _type;

        /// <summary>
        /// 1.主线任务， 2．每日任务，3．跑环任务
        /// </summary>
        public byte type
        {
            get { return _type;}
            set { _type= value;}
        }

        /// <summary>
        /// This is a model id because main-line tasks are not unique.
        /// </summary>
        private int _modelId;

        /// <summary>
        /// 任务模型ID(主线由于并不只有一个，所以是MODEL)
        /// </summary>
        public int modelId
        {
            get { return _modelId;}
            set { _modelId= value;}
        }

        private int _finishType;

        /// <summary>
        /// 1失败，2．完成
        /// </summary>
        public int finishType
        {
            get { return _finishType;}
            set { _finishType= value;}
        }

        /// <summary>
        /// Order is a byte, then two ints: type, modelId, finishType.
        /// </summary>
        protected override bool writing()
        {
            writeByte(type);
            writeInt(modelId);
            writeInt(finishType);
            return true;
        }

		public override int getId()
		{
		    return 120102;
		}

		public string getQueue() {
		    return null;
		}

		public string getServer() {
		    return null;
		}

		protected override bool reading()
		{
		    type = readByte();
		    modelId = readInt();
		    finishType = readInt();
		    return true;
		}
    }
}

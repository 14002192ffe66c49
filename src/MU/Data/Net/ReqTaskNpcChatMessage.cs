
/*
 * Request message that pairs an NPC model id with a task model id. Both are written as ints in
 * that order and read back the same way under id 120208.
 */
namespace MU.Data.Net
{  
    public class ReqTaskNpcChatMessage : Message
    {
        private int _npcModelId;

        public int npcModelId
        {
            get { return _npcModelId;}
            set { _npcModelId= value;}
        }

        private int _taskModelId;

        public int taskModelId
        {
            get { return _taskModelId;}
            set { _taskModelId= value;}
        }

        /// <summary>
        /// npcModelId goes first. reading depends on that order, because both fields are ints and a
        /// swap would pass unnoticed.
        /// </summary>
        protected override bool writing()
        {
            writeInt(npcModelId);
            writeInt(taskModelId);
            return true;
        }

		public override int getId()
		{
		    return 120208;
		}

		public string getQueue() {
		    return null;
		}

		public string getServer() {
		    return null;
		}

		protected override bool reading()
		{
		    npcModelId = readInt();
		    taskModelId = readInt();
		    return true;
		}
    }
}

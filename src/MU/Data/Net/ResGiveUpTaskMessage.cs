
/*
 * Response message with two ints, type and taskId, written and read in that order under id 120112.
 */
namespace MU.Data.Net
{  
    public class ResGiveUpTaskMessage : Message
    {
        private int _type;

        public int type
        {
            get { return _type;}
            set { _type= value;}
        }

        private int _taskId;

        public int taskId
        {
            get { return _taskId;}
            set { _taskId= value;}
        }

        /// <summary>
        /// Unlike the byte type fields in the neighbouring messages, type here is an int, so it
        /// takes the int width on the wire.
        /// </summary>
        protected override bool writing()
        {
            writeInt(type);
            writeInt(taskId);
            return true;
        }

		public override int getId()
		{
		    return 120112;
		}

		public string getQueue() {
		    return null;
		}

		public string getServer() {
		    return null;
		}

		protected override bool reading()
		{
		    type = readInt();
		    taskId = readInt();
		    return true;
		}
    }
}

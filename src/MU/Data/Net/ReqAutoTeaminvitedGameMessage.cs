
/*
 * Request message with a single byte flag, autoTeaminvited, written and read as one byte under
 * message id 118209.
 */
namespace MU.Data.Net
{  
    public class ReqAutoTeaminvitedGameMessage : Message
    {
        private byte _autoTeaminvited;

        /// <summary>
        /// 0拒绝1同意
        /// </summary>
        public byte autoTeaminvited
        {
            get { return _autoTeaminvited;}
            set { _autoTeaminvited= value;}
        }

        /// <summary>
        /// The byte is sent unchanged. The 0 and 1 choices on the property are not checked here.
        /// </summary>
        protected override bool writing()
        {
            writeByte(autoTeaminvited);
            return true;
        }

		public override int getId()
		{
		    return 118209;
		}

		public string getQueue() {
		    return null;
		}

		public string getServer() {
		    return null;
		}

		protected override bool reading()
		{
		    autoTeaminvited = readByte();
		    return true;
		}
    }
}

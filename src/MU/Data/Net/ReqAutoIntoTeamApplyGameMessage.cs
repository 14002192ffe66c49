
/*
 * Request message with a single byte flag, autointoteamapply, written and read as one byte under
 * message id 118210.
 */
namespace MU.Data.Net
{  
    public class ReqAutoIntoTeamApplyGameMessage : Message
    {
        private byte _autointoteamapply;

        /// <summary>
        /// 0拒绝1同意
        /// </summary>
        public byte autointoteamapply
        {
            get { return _autointoteamapply;}
            set { _autointoteamapply= value;}
        }

        /// <summary>
        /// The byte goes out as set. Nothing here limits it to the 0 and 1 named on the property.
        /// </summary>
        protected override bool writing()
        {
            writeByte(autointoteamapply);
            return true;
        }

		public override int getId()
		{
		    return 118210;
		}

		public string getQueue() {
		    return null;
		}

		public string getServer() {
		    return null;
		}

		protected override bool reading()
		{
		    autointoteamapply = readByte();
		    return true;
		}
    }
}

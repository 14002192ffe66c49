/*
 * Pairs a server id with its name: an int then a string, written and read in that order, with no
 * other fields.
 */
namespace MU.Data.Net
{
	public class ResInvadeServerNameMessage : Message
	{
        private int _serverId;
        private string _name;

        public ResInvadeServerNameMessage()
		{
		}
		
		public int serverId
        {
            get { return _serverId; }
            set { _serverId = value; }
        }
		
		public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        protected override bool writing()
        {
            writeInt(serverId);
            // The string follows the int. Reversing them in only one method would misalign
            // reading.
            writeString(name);
            return true;
        }
/**with Getter**/
	    /** @inheritDoc **/
	    public override int getId()
	    {
            return 115208;
        }
        
        public string getQueue()
        {
            return null;
        }
        
        public string getServer()
        {
            return null;
        }
/**ENDWITH**/

	    protected override bool reading()
	    {
            // Reads in the same order as writing: the id, then the name.
            serverId = readInt();
            name = readString();
            return true;
        }
        
	}
}

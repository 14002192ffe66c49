/*
 * Empty request under id 700009; writing and reading touch no fields and both return true, and the
 * queue and server lookups return null.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
    ///<summary>
    ///description: 角斗场信息
    ///</summary>
    public class ReqFightImagePanelMessage : Message {
		 public ReqFightImagePanelMessage() 
		{
		}
		 

		protected override bool writing()
		{
			return true;
		}

		public override int getId() {
				return 700009;
			}

			public string getQueue() {
				return null;
			}

			public string getServer() {
				return null;
			}
			
		protected override bool reading() 
		{
			return true;
		}

		
	}
}

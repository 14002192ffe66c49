/*
 * A message carrying an int warOrder and a string targetGuild. getId returns 117206, and getQueue
 * and getServer return null.
 */
namespace MU.Data.Net
{
	public class ResCrossGuildDeclareWarMessage : Message
	{

		private int _warOrder;
	    private string _targetGuild;

	    public ResCrossGuildDeclareWarMessage(){
		}

		public int warOrder {
			set{
				this._warOrder = value;
			}get{
				return this._warOrder;
			}
		}

	    public string targetGuild {
			set{
				this._targetGuild = value;
			}get{
				return this._targetGuild;
			}
		}

		/// <summary>
		/// warOrder is written before targetGuild, and reading consumes them in that order. Here
		/// targetGuild is a string, whereas ReqCrossGuildDeclareWarMessage sends it as a long.
		/// </summary>
		protected override bool writing(){
		    writeInt(warOrder);
		    writeString(targetGuild);
		    return true;
		}

		public override int getId(){
			return 117206;
		}

		public string getQueue(){
			return null;
		}

		public string getServer(){
			return null;
		}

		protected override bool reading(){
		    warOrder = readInt();
		    targetGuild = readString();
		    return true;
		}
		
	}
}

/*
 * Wraps a single OtherPlayerInfo object for transport. Writing hands it to writeBean and reading
 * rebuilds it through readBean, so the payload is just that one nested structure.
 */
using MU.Data;
using MU;
using MU.Data.Net;
					namespace MU.Data.Net { 

					public class ResOtherPlayerInfoMessage: Message{
						private OtherPlayerInfo _otherPlayerInfo;

							public ResOtherPlayerInfoMessage()
							{
							}

							public OtherPlayerInfo otherPlayerInfo{
								set{
									_otherPlayerInfo = value;
								}
								get{
									return _otherPlayerInfo;
								}
							}
			
							#region implemented abstract members of Message

							protected override bool writing ()
							{
								writeBean(otherPlayerInfo);
								return true;
							}

							public override int getId ()
							{
								return 103108;
							}

							public string getQueue ()
							{
								return null;
							}

							public string getServer ()
							{
								return null;
							}

							protected override bool reading ()
							{
								// The property is overwritten with whatever readBean returns,
								// which discards any value set earlier on this instance.
								otherPlayerInfo = readBean<OtherPlayerInfo>();
								return true;
							}
			
							#endregion
						}
}

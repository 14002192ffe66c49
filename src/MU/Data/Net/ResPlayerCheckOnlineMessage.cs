/*
 * Carries one byte, online, written with writeByte and read back with readByte. Any value from 0
 * to 255 passes through unchanged.
 */
using MU.Data;
using MU;
using MU.Data.Net;
					namespace MU.Data.Net { 

					public class ResPlayerCheckOnlineMessage: Message{
						/// <summary>
						/// Stored as a byte rather than a bool, so callers compare numbers. Nothing
						/// here limits it to 0 or 1.
						/// </summary>
						private byte _online;

							public ResPlayerCheckOnlineMessage()
							{
							}

							public byte online{
								set{
									_online = value;
								}
								get{
									return _online;
								}
							}
			
							#region implemented abstract members of Message

							protected override bool writing ()
							{
								writeByte(online);
								return true;
							}

							public override int getId ()
							{
								return 103213;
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
								 online=readByte();
								return true;
							}
			
							#endregion
						}
}

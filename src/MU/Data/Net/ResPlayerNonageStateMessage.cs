/*
 * Carries one byte, nonage, which is written with writeByte and read back with readByte.
 */
using MU.Data;
using MU;
using MU.Data.Net;
					namespace MU.Data.Net { 

					public class ResPlayerNonageStateMessage: Message{
						/// <summary>
						/// Kept as a raw byte, so nothing here limits it to 0 or 1, and any value
						/// from 0 to 255 passes through.
						/// </summary>
						private byte _nonage;

							public ResPlayerNonageStateMessage()
							{
							}

							public byte nonage{
								set{
									_nonage = value;
								}
								get{
									return _nonage;
								}
							}
			
							#region implemented abstract members of Message

							protected override bool writing ()
							{
								writeByte(nonage);
								return true;
							}

							public override int getId ()
							{
								return 103121;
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
								 nonage=readByte();
								return true;
							}
			
							#endregion
						}
}

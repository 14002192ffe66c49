/*
 * Carries the player's current experience as a long, plus a type byte. Writing emits the long
 * before the byte, and reading takes them back in that order.
 */
using MU.Data;
using MU;
using MU.Data.Net;
					namespace MU.Data.Net { 

					public class ResPlayerExpChangeMessage: Message{
						private long _currentExp;

						/// <summary>
						/// type is kept as a raw byte and passed through unchecked. This code
						/// attaches no meaning to its values.
						/// </summary>
						private byte _type;

							public ResPlayerExpChangeMessage()
							{
							}

							public long currentExp{
								set{
									_currentExp = value;
								}
								get{
									return _currentExp;
								}
							}

							public byte type{
								set{
									_type = value;
								}
								get{
									return _type;
								}
							}
			
							#region implemented abstract members of Message

							protected override bool writing ()
							{
								writeLong(currentExp);
								writeByte(type);
								return true;
							}

							public override int getId ()
							{
								return 103103;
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
								 // The long must be read before the byte. Reading the byte first
								 // would take it from the experience value's bytes.
								 currentExp=readLong();
								 type=readByte();
								return true;
							}
			
							#endregion
						}
}

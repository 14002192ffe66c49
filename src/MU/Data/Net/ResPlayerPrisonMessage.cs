/*
 * Carries a prison byte followed by a time long. Writing and reading use that order, so the byte
 * comes before the wider value on the wire.
 */
using MU.Data;
using MU;
using MU.Data.Net;
					namespace MU.Data.Net { 

					public class ResPlayerPrisonMessage: Message{
						private byte _prison;

						/// <summary>
						/// time is a long. This code gives it no unit and passes it through
						/// unchanged.
						/// </summary>
						private long _time;

							public ResPlayerPrisonMessage()
							{
							}

							public byte prison{
								set{
									_prison = value;
								}
								get{
									return _prison;
								}
							}

							public long time{
								set{
									_time = value;
								}
								get{
									return _time;
								}
							}
			
							#region implemented abstract members of Message

							protected override bool writing ()
							{
								writeByte(prison);
								writeLong(time);
								return true;
							}

							public override int getId ()
							{
								return 103320;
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
								 // The byte is read first and the long second, mirroring writing.
								 // Reading the long first would pull in the prison byte as part of
								 // time.
								 prison=readByte();
								 time=readLong();
								return true;
							}
			
							#endregion
						}
}

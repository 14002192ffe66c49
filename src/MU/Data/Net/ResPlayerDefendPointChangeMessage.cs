/*
 * Carries a single long, defendPoint, written with writeLong and restored with readLong, so the
 * full 64-bit range passes through.
 */
using MU.Data;
using MU;
using MU.Data.Net;
					namespace MU.Data.Net { 

					public class ResPlayerDefendPointChangeMessage: Message{
						private long _defendPoint;

							public ResPlayerDefendPointChangeMessage()
							{
							}

							public long defendPoint{
								set{
									_defendPoint = value;
								}
								get{
									return _defendPoint;
								}
							}
			
							#region implemented abstract members of Message

							protected override bool writing ()
							{
								writeLong(defendPoint);
								return true;
							}

							public override int getId ()
							{
								return 115205;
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
								 // Must stay readLong to match writeLong. A narrower read would
								 // take only part of the bytes written for this value.
								 defendPoint=readLong();
								return true;
							}
			
							#endregion
						}
}

/*
 * Carries one long, innatePoint, which is written with writeLong and restored with readLong.
 */
using MU.Data;
using MU;
using MU.Data.Net;
					namespace MU.Data.Net { 

					public class ResPlayerInnatePointChangeMessage: Message{
						private long _innatePoint;

							public ResPlayerInnatePointChangeMessage()
							{
							}

							public long innatePoint{
								set{
									_innatePoint = value;
								}
								get{
									return _innatePoint;
								}
							}
			
							#region implemented abstract members of Message

							protected override bool writing ()
							{
								writeLong(innatePoint);
								return true;
							}

							public override int getId ()
							{
								return 103122;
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
								 // Overwrites any value set earlier. The long read must match the
								 // long write so the full 64-bit range survives.
								 innatePoint=readLong();
								return true;
							}
			
							#endregion
						}
}

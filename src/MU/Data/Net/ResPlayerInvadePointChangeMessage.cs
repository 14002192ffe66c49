/*
 * Carries one long, invadePoint, which is written with writeLong and restored with readLong.
 */
using MU.Data;
using MU;
using MU.Data.Net;
					namespace MU.Data.Net { 

					public class ResPlayerInvadePointChangeMessage: Message{
						private long _invadePoint;

							public ResPlayerInvadePointChangeMessage()
							{
							}

							public long invadePoint{
								set{
									_invadePoint = value;
								}
								get{
									return _invadePoint;
								}
							}
			
							#region implemented abstract members of Message

							protected override bool writing ()
							{
								writeLong(invadePoint);
								return true;
							}

							public override int getId ()
							{
								return 115204;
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
								 invadePoint=readLong();
								return true;
							}
			
							#endregion
						}
}

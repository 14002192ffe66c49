/*
 * Carries a single int job value, which is written with writeInt and read back with readInt.
 */
using MU.Data;
using MU;
using MU.Data.Net;
					namespace MU.Data.Net { 

					public class ResPlayerChangeJobMessage: Message{
						private int _job;

							public ResPlayerChangeJobMessage()
							{
							}

							public int job{
								set{
									_job = value;
								}
								get{
									return _job;
								}
							}
			
							#region implemented abstract members of Message

							protected override bool writing ()
							{
								writeInt(job);
								return true;
							}

							public override int getId ()
							{
								return 510001;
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
								 // The int read here overwrites job, and it is the only value
								 // reading consumes.
								 job=readInt();
								return true;
							}
			
							#endregion
						}
}

/*
 * Carries personId as a long, then sd and maxSd as ints. Writing and reading handle them in that
 * order, so the two methods must change together.
 */
using MU.Data;
using MU;
using MU.Data.Net;
					namespace MU.Data.Net { 

					public class ResPlayerMaxSdChangeMessage: Message{
						private long _personId;

						/// <summary>
						/// sd and maxSd are independent stored values, and nothing here keeps sd at
						/// or below maxSd.
						/// </summary>
						private int _sd;

						private int _maxSd;

							public ResPlayerMaxSdChangeMessage()
							{
							}

							public long personId{
								set{
									_personId = value;
								}
								get{
									return _personId;
								}
							}

							public int sd{
								set{
									_sd = value;
								}
								get{
									return _sd;
								}
							}

							public int maxSd{
								set{
									_maxSd = value;
								}
								get{
									return _maxSd;
								}
							}
			
							#region implemented abstract members of Message

							protected override bool writing ()
							{
								writeLong(personId);
								writeInt(sd);
								writeInt(maxSd);
								return true;
							}

							public override int getId ()
							{
								return 525042;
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
								 // sd is read before maxSd, which mirrors writing. Swapping the
								 // two ints here would compile and silently exchange their values.
								 personId=readLong();
								 sd=readInt();
								 maxSd=readInt();
								return true;
							}
			
							#endregion
						}
}

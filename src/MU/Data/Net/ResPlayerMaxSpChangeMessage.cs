/*
 * Carries personId as a long, then currentSp and maxSp as ints. Writing and reading handle them in
 * that order, so the two methods must change together.
 */
using MU.Data;
using MU;
using MU.Data.Net;
					namespace MU.Data.Net { 

					public class ResPlayerMaxSpChangeMessage: Message{
						private long _personId;

						/// <summary>
						/// currentSp and maxSp are independent stored values, and nothing here
						/// keeps currentSp at or below maxSp.
						/// </summary>
						private int _currentSp;

						private int _maxSp;

							public ResPlayerMaxSpChangeMessage()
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

							public int currentSp{
								set{
									_currentSp = value;
								}
								get{
									return _currentSp;
								}
							}

							public int maxSp{
								set{
									_maxSp = value;
								}
								get{
									return _maxSp;
								}
							}
			
							#region implemented abstract members of Message

							protected override bool writing ()
							{
								writeLong(personId);
								writeInt(currentSp);
								writeInt(maxSp);
								return true;
							}

							public override int getId ()
							{
								return 103111;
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
								 // currentSp is read before maxSp, which mirrors writing. Swapping
								 // the two ints here would compile and silently exchange their
								 // values.
								 personId=readLong();
								 currentSp=readInt();
								 maxSp=readInt();
								return true;
							}
			
							#endregion
						}
}

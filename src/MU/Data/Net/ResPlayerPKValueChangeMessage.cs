/*
 * Pairs a personId long with a pkValue int. Writing sends the long first, and reading restores
 * both in that order.
 */
using MU.Data;
using MU;
using MU.Data.Net;
					namespace MU.Data.Net { 

					public class ResPlayerPKValueChangeMessage: Message{
						private long _personId;

						/// <summary>
						/// pkValue is a signed int, so negative values pass through unchanged.
						/// </summary>
						private int _pkValue;

							public ResPlayerPKValueChangeMessage()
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

							public int pkValue{
								set{
									_pkValue = value;
								}
								get{
									return _pkValue;
								}
							}
			
							#region implemented abstract members of Message

							protected override bool writing ()
							{
								writeLong(personId);
								writeInt(pkValue);
								return true;
							}

							public override int getId ()
							{
								return 511400;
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
								 // The long must be read before the int. Reversing them would
								 // split personId's bytes across both fields.
								 personId=readLong();
								 pkValue=readInt();
								return true;
							}
			
							#endregion
						}
}

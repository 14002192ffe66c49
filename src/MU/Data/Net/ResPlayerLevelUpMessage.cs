/*
 * Pairs a personId long with a currentLevel int. Writing sends the long first, and reading
 * restores both in that order.
 */
using MU.Data;
using MU;
using MU.Data.Net;
					namespace MU.Data.Net { 

					public class ResPlayerLevelUpMessage: Message{
						/// <summary>
						/// personId is a long and comes first on the wire. Reading it as an int
						/// would shift currentLevel into the wrong bytes.
						/// </summary>
						private long _personId;

						private int _currentLevel;

							public ResPlayerLevelUpMessage()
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

							public int currentLevel{
								set{
									_currentLevel = value;
								}
								get{
									return _currentLevel;
								}
							}
			
							#region implemented abstract members of Message

							protected override bool writing ()
							{
								writeLong(personId);
								writeInt(currentLevel);
								return true;
							}

							public override int getId ()
							{
								return 103104;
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
								 // The read order matches writing: the long first, then the int.
								 personId=readLong();
								 currentLevel=readInt();
								return true;
							}
			
							#endregion
						}
}

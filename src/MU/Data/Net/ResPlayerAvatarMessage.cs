/*
 * Pairs a player id (long) with an avatar id (int). Writing emits them in that order and reading
 * consumes them the same way, so the two methods must change together.
 */
using MU.Data;
using MU;
using MU.Data.Net;
					namespace MU.Data.Net { 

					public class ResPlayerAvatarMessage: Message{
						private long _playerId;

						private int _avatarId;

							public ResPlayerAvatarMessage()
							{
							}

							public long playerId{
								set{
									_playerId = value;
								}
								get{
									return _playerId;
								}
							}

							public int avatarId{
								set{
									_avatarId = value;
								}
								get{
									return _avatarId;
								}
							}
			
							#region implemented abstract members of Message

							protected override bool writing ()
							{
								writeLong(playerId);
								writeInt(avatarId);
								return true;
							}

							public override int getId ()
							{
								return 103124;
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
								 // playerId is read as a long before avatarId is read as an int.
								 // Reversing the order or changing either width would misread both
								 // values.
								 playerId=readLong();
								 avatarId=readInt();
								return true;
							}
			
							#endregion
						}
}

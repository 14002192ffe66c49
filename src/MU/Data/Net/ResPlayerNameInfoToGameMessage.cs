/*
 * Carries a personId long followed by the same two bytes as the client-bound message, changeName
 * and changeUser. Writing and reading both put the long first, so the bytes follow it on the wire.
 */
using MU.Data;
using MU;
using MU.Data.Net;
					namespace MU.Data.Net { 

					public class ResPlayerNameInfoToGameMessage: Message{
						/// <summary>
						/// personId leads the payload. Reading it with anything but readLong would
						/// misplace both bytes that follow.
						/// </summary>
						private long _personId;

						private byte _changeName;

						private byte _changeUser;

							public ResPlayerNameInfoToGameMessage()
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

							public byte changeName{
								set{
									_changeName = value;
								}
								get{
									return _changeName;
								}
							}

							public byte changeUser{
								set{
									_changeUser = value;
								}
								get{
									return _changeUser;
								}
							}
			
							#region implemented abstract members of Message

							protected override bool writing ()
							{
								writeLong(personId);
								writeByte(changeName);
								writeByte(changeUser);
								return true;
							}

							public override int getId ()
							{
								return 103316;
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
								 // The order is long, byte, byte, matching writing. Swapping the
								 // two byte reads would compile and silently exchange changeName
								 // and changeUser.
								 personId=readLong();
								 changeName=readByte();
								 changeUser=readByte();
								return true;
							}
			
							#endregion
						}
}

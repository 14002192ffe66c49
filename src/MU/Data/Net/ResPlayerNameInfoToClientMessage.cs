/*
 * Carries two bytes, changeName then changeUser, which are written and read in that order with no
 * other payload.
 */
using MU.Data;
using MU;
using MU.Data.Net;
					namespace MU.Data.Net { 

					public class ResPlayerNameInfoToClientMessage: Message{
						/// <summary>
						/// Both fields are raw bytes of the same width. Swapping their order on
						/// only one side would not shift the stream but would silently exchange the
						/// two values.
						/// </summary>
						private byte _changeName;

						private byte _changeUser;

							public ResPlayerNameInfoToClientMessage()
							{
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
								writeByte(changeName);
								writeByte(changeUser);
								return true;
							}

							public override int getId ()
							{
								return 103128;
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
								 // The read order mirrors writing: changeName first, then
								 // changeUser.
								 changeName=readByte();
								 changeUser=readByte();
								return true;
							}
			
							#endregion
						}
}

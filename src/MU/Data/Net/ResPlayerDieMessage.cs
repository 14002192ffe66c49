/*
 * Describes a player death in eight fields of mixed types: personId, reviveTiredCdTime,
 * monsterModelId, attackerId, attackerName, a Position bean, time and a type byte. Writing and
 * reading visit these fields in the same order with the same widths. A string and a nested bean
 * sit in the middle, so a mismatch there misaligns everything after it.
 */
using MU.Data;
using MU;
using MU.Data.Net;
					namespace MU.Data.Net { 

					public class ResPlayerDieMessage: Message{
						private long _personId;

						private int _reviveTiredCdTime;

						private int _monsterModelId;

						private long _attackerId;

						/// <summary>
						/// attackerName is a reference type, so it is null until it is set or read.
						/// </summary>
						private string _attackerName;

						/// <summary>
						/// position is null until assigned, and writing passes it straight to
						/// writeBean.
						/// </summary>
						private Position _position;

						private int _time;

						private byte _type;

							public ResPlayerDieMessage()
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

							public int reviveTiredCdTime{
								set{
									_reviveTiredCdTime = value;
								}
								get{
									return _reviveTiredCdTime;
								}
							}

							public int monsterModelId{
								set{
									_monsterModelId = value;
								}
								get{
									return _monsterModelId;
								}
							}

							public long attackerId{
								set{
									_attackerId = value;
								}
								get{
									return _attackerId;
								}
							}

							public string attackerName{
								set{
									_attackerName = value;
								}
								get{
									return _attackerName;
								}
							}

							public Position position{
								set{
									_position = value;
								}
								get{
									return _position;
								}
							}

							public int time{
								set{
									_time = value;
								}
								get{
									return _time;
								}
							}

							public byte type{
								set{
									_type = value;
								}
								get{
									return _type;
								}
							}
			
							#region implemented abstract members of Message

							protected override bool writing ()
							{
								// The wire order is long, int, int, long, string, bean, int, byte.
								// Reading must match this sequence entry for entry.
								writeLong(personId);
								writeInt(reviveTiredCdTime);
								writeInt(monsterModelId);
								writeLong(attackerId);
								writeString(attackerName);
								writeBean(position);
								writeInt(time);
								writeByte(type);
								return true;
							}

							public override int getId ()
							{
								return 103115;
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
								 personId=readLong();
								 reviveTiredCdTime=readInt();
								 monsterModelId=readInt();
								 attackerId=readLong();
								 attackerName=readString();
								 // The Position bean is read after attackerName and before time,
								 // the same place writeBean takes in writing. Its result replaces
								 // any earlier position.
								 position=readBean<Position>();
								 time=readInt();
								 type=readByte();
								return true;
							}
			
							#endregion
						}
}

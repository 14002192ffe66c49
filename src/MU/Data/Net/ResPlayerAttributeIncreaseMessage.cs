/*
 * Carries eleven stat values in one fixed sequence: maxHp as a long, then ten ints from maxMp to
 * speed. Writing and reading list them in the same order with matching widths. The stream has no
 * tags, so inserting, dropping or reordering a field on only one side shifts every later value.
 */
using MU.Data;
using MU;
using MU.Data.Net;
					namespace MU.Data.Net { 

					public class ResPlayerAttributeIncreaseMessage: Message{
						/// <summary>
						/// maxHp is the only long here, so it takes a wider slot than the rest. Its
						/// read must stay readLong to keep the later ints aligned.
						/// </summary>
						private long _maxHp;

						private int _maxMp;

						private int _defence;

						/// <summary>
						/// The Lower and Upper pairs are plain stored values, and nothing here
						/// checks that a Lower value does not exceed its Upper.
						/// </summary>
						private int _physicAttackLower;

						private int _physicAttackUpper;

						private int _magicAttackLower;

						private int _magicAttackUpper;

						private int _hit;

						private int _dodge;

						private int _attackSpeed;

						private int _speed;

							public ResPlayerAttributeIncreaseMessage()
							{
							}

							public long maxHp{
								set{
									_maxHp = value;
								}
								get{
									return _maxHp;
								}
							}

							public int maxMp{
								set{
									_maxMp = value;
								}
								get{
									return _maxMp;
								}
							}

							public int defence{
								set{
									_defence = value;
								}
								get{
									return _defence;
								}
							}

							public int physicAttackLower{
								set{
									_physicAttackLower = value;
								}
								get{
									return _physicAttackLower;
								}
							}

							public int physicAttackUpper{
								set{
									_physicAttackUpper = value;
								}
								get{
									return _physicAttackUpper;
								}
							}

							public int magicAttackLower{
								set{
									_magicAttackLower = value;
								}
								get{
									return _magicAttackLower;
								}
							}

							public int magicAttackUpper{
								set{
									_magicAttackUpper = value;
								}
								get{
									return _magicAttackUpper;
								}
							}

							public int hit{
								set{
									_hit = value;
								}
								get{
									return _hit;
								}
							}

							public int dodge{
								set{
									_dodge = value;
								}
								get{
									return _dodge;
								}
							}

							public int attackSpeed{
								set{
									_attackSpeed = value;
								}
								get{
									return _attackSpeed;
								}
							}

							public int speed{
								set{
									_speed = value;
								}
								get{
									return _speed;
								}
							}
			
							#region implemented abstract members of Message

							protected override bool writing ()
							{
								// Each write pairs with the read at the same position in reading.
								// For example, defence is the third write and must stay the third
								// read.
								writeLong(maxHp);
								writeInt(maxMp);
								writeInt(defence);
								writeInt(physicAttackLower);
								writeInt(physicAttackUpper);
								writeInt(magicAttackLower);
								writeInt(magicAttackUpper);
								writeInt(hit);
								writeInt(dodge);
								writeInt(attackSpeed);
								writeInt(speed);
								return true;
							}

							public override int getId ()
							{
								return 103137;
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
								 // The reads go through the public setters and mirror writing
								 // exactly. Reading a long into an int field would not compile,
								 // which guards maxHp. A swap between two int fields, such as hit
								 // and dodge, would compile and silently exchange their values.
								 maxHp=readLong();
								 maxMp=readInt();
								 defence=readInt();
								 physicAttackLower=readInt();
								 physicAttackUpper=readInt();
								 magicAttackLower=readInt();
								 magicAttackUpper=readInt();
								 hit=readInt();
								 dodge=readInt();
								 attackSpeed=readInt();
								 speed=readInt();
								return true;
							}
			
							#endregion
						}
}

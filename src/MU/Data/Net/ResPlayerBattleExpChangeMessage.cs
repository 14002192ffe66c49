/*
 * Holds one int, currentBattleExp, which writing emits with writeInt and reading restores with
 * readInt. The message has no other payload.
 */
using MU.Data;
using MU;
using MU.Data.Net;
					namespace MU.Data.Net { 

					public class ResPlayerBattleExpChangeMessage: Message{
						private int _currentBattleExp;

							public ResPlayerBattleExpChangeMessage()
							{
							}

							public int currentBattleExp{
								set{
									_currentBattleExp = value;
								}
								get{
									return _currentBattleExp;
								}
							}
			
							#region implemented abstract members of Message

							protected override bool writing ()
							{
								writeInt(currentBattleExp);
								return true;
							}

							public override int getId ()
							{
								return 103114;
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
								 // Replaces any earlier value. The field holds 0 until it is set
								 // or read.
								 currentBattleExp=readInt();
								return true;
							}
			
							#endregion
						}
}

/*
 * Carries full shield state: six scalar fields first, then a count-prefixed list of
 * ShieldSkillInfo beans. exp and starExp are longs and the other scalars are ints. Unlike the soul
 * messages, the list comes last, so reading() consumes all six scalars before the skills count.
 * writing() and reading() must keep the same field order and widths. Reading an int where a long
 * was written would shift every later field.
 */
using System;
using System.Collections.Generic;


namespace MU.Data.Net
{
	public class ResShieldInfoMessage : Message
	{
		/// <summary>
		/// Starts empty so writing() can use Count and reading() can Add without setup.
		/// </summary>
		private List<ShieldSkillInfo> _skills = new List<ShieldSkillInfo> ();
		private int _maxShield = 0;
		private int _level = 0;
		private int _stage = 0;
		private long _exp = 0;
		private int _star = 0;
		private long _starExp = 0;

		public ResShieldInfoMessage()
		{
		}

		public int maxShield
		{ 
			set {this._maxShield = value;}
			get { return this._maxShield;}
		}
		public int level
		{ 
			set {this._level = value;}
			get { return this._level;}
		}
		public int stage
		{ 
			set {this._stage = value;}
			get { return this._stage;}
		}
		public long exp
		{ 
			set {this._exp = value;}
			get { return this._exp;}
		}
		public int star
		{ 
			set {this._star = value;}
			get { return this._star;}
		}
		public long starExp
		{ 
			set {this._starExp = value;}
			get { return this._starExp;}
		}
		public List<ShieldSkillInfo> skills
		{ 
			set {this._skills = value;}
			get { return this._skills;}
		}

		protected override bool writing()
		{

				writeInt(maxShield);
				writeInt(level);
				writeInt(stage);
				writeLong(exp);
				writeInt(star);
				writeLong(starExp);

				// skills
				writeShort(skills.Count);
		
				for(var index = 0; index < skills.Count; index++){
			
					writeBean(skills[index]);
				}
				return true;
		
		}

		public override int getId()
		{
			return 744101;
		}

		public string getQueue()
		{
		
				return null;
		}

		public string getServer()
		{
		
				return null;
		}

		protected override bool reading()
		{

				maxShield = readInt();
				level = readInt();
				stage = readInt();
				exp = readLong();
				star = readInt();
				starExp = readLong();
		// skillsLen is the count that writing() sent through writeShort. A count of zero skips the
		// loop and leaves skills as it was.
		int skillsLen = readShort();

		for (var skillsIndex = 0; skillsIndex < skillsLen; skillsIndex++) {
		
			skills.Add(readBean<ShieldSkillInfo>());
		}
				return true;
		}
	}
}

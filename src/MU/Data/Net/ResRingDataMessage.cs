/*
 * Carries ring and season state in two groups, a main group and a moba group, each made of
 * count-prefixed int lists plus one bare season int. It converts that state to and from the stream
 * handled by the Message base class's read and write helpers. writing and reading walk the same
 * fields in the same order: for each list a short count and then that many ints, with season
 * placed after joinedSeasonWorldRanks and mobaSeason placed after mobaJoinedSeasonWorldRanks. The
 * constructor creates every list empty, and reading relies on that because it appends rather than
 * replaces.
 */
namespace MU.Data.Net
{
	public class ResRingDataMessage : Message
	{
		/// <summary>
		/// The two scalar fields are serialized as plain ints between lists, with no count prefix:
		/// _season follows joinedSeasonWorldRanks and _mobaSeason follows
		/// mobaJoinedSeasonWorldRanks.
		/// </summary>
		private int _season;

		private int _mobaSeason;

		private System.Collections.Generic.List<int> _enabledRings;

		private System.Collections.Generic.List<int> _ownedRings;

		private System.Collections.Generic.List<int> _equippedRings;

		private System.Collections.Generic.List<int> _ladderRings;

		private System.Collections.Generic.List<int> _ladderRingAttributes;

		private System.Collections.Generic.List<int> _joinedSeasons;

		/// <summary>
		/// Scores and world ranks are kept in lists separate from _joinedSeasons, and each list
		/// gets its own count on the wire, so the codec does not force the three lists to be the
		/// same length; any pairing by index is up to the code that fills them.
		/// </summary>
		private System.Collections.Generic.List<int> _joinedSeasonScores;

		private System.Collections.Generic.List<int> _joinedSeasonWorldRanks;

		private System.Collections.Generic.List<int> _ignoredSeasons;

		private System.Collections.Generic.List<int> _mobaRings;

		private System.Collections.Generic.List<int> _equippedMobaRings;

		private System.Collections.Generic.List<int> _mobaRingAttributes;

		private System.Collections.Generic.List<int> _mobaJoinedSeasons;

		private System.Collections.Generic.List<int> _mobaJoinedSeasonScores;

		private System.Collections.Generic.List<int> _mobaJoinedSeasonWorldRanks;

		private System.Collections.Generic.List<int> _mobaIgnoredSeasons;

		/// <summary>
		/// All 16 lists start empty here, so writing a fresh instance emits sixteen zero counts
		/// plus the two season ints, and reading can Add straight into them.
		/// </summary>
		public ResRingDataMessage()
		{
			this._enabledRings = new System.Collections.Generic.List<int>();
			this._ownedRings = new System.Collections.Generic.List<int>();
			this._equippedRings = new System.Collections.Generic.List<int>();
			this._ladderRings = new System.Collections.Generic.List<int>();
			this._ladderRingAttributes = new System.Collections.Generic.List<int>();
			this._joinedSeasons = new System.Collections.Generic.List<int>();
			this._joinedSeasonScores = new System.Collections.Generic.List<int>();
			this._joinedSeasonWorldRanks = new System.Collections.Generic.List<int>();
			this._ignoredSeasons = new System.Collections.Generic.List<int>();
			this._mobaRings = new System.Collections.Generic.List<int>();
			this._equippedMobaRings = new System.Collections.Generic.List<int>();
			this._mobaRingAttributes = new System.Collections.Generic.List<int>();
			this._mobaJoinedSeasons = new System.Collections.Generic.List<int>();
			this._mobaJoinedSeasonScores = new System.Collections.Generic.List<int>();
			this._mobaJoinedSeasonWorldRanks = new System.Collections.Generic.List<int>();
			this._mobaIgnoredSeasons = new System.Collections.Generic.List<int>();
		}

		/// <summary>
		/// Each list setter stores the given reference as is, with no copy and no null check; a
		/// null list makes writing or reading throw when it touches Count or Add.
		/// </summary>
		public System.Collections.Generic.List<int> enabledRings
		{
			get
			{
				return this._enabledRings;
			}
			set
			{
				this._enabledRings = value;
			}
		}

		public System.Collections.Generic.List<int> ownedRings
		{
			get
			{
				return this._ownedRings;
			}
			set
			{
				this._ownedRings = value;
			}
		}

		public System.Collections.Generic.List<int> equippedRings
		{
			get
			{
				return this._equippedRings;
			}
			set
			{
				this._equippedRings = value;
			}
		}

		public System.Collections.Generic.List<int> ladderRings
		{
			get
			{
				return this._ladderRings;
			}
			set
			{
				this._ladderRings = value;
			}
		}

		public System.Collections.Generic.List<int> ladderRingAttributes
		{
			get
			{
				return this._ladderRingAttributes;
			}
			set
			{
				this._ladderRingAttributes = value;
			}
		}

		public System.Collections.Generic.List<int> joinedSeasons
		{
			get
			{
				return this._joinedSeasons;
			}
			set
			{
				this._joinedSeasons = value;
			}
		}

		public System.Collections.Generic.List<int> joinedSeasonScores
		{
			get
			{
				return this._joinedSeasonScores;
			}
			set
			{
				this._joinedSeasonScores = value;
			}
		}

		public System.Collections.Generic.List<int> joinedSeasonWorldRanks
		{
			get
			{
				return this._joinedSeasonWorldRanks;
			}
			set
			{
				this._joinedSeasonWorldRanks = value;
			}
		}

		public int season
		{
			get
			{
				return this._season;
			}
			set
			{
				this._season = value;
			}
		}

		public System.Collections.Generic.List<int> ignoredSeasons
		{
			get
			{
				return this._ignoredSeasons;
			}
			set
			{
				this._ignoredSeasons = value;
			}
		}

		public System.Collections.Generic.List<int> mobaRings
		{
			get
			{
				return this._mobaRings;
			}
			set
			{
				this._mobaRings = value;
			}
		}

		public System.Collections.Generic.List<int> equippedMobaRings
		{
			get
			{
				return this._equippedMobaRings;
			}
			set
			{
				this._equippedMobaRings = value;
			}
		}

		public System.Collections.Generic.List<int> mobaRingAttributes
		{
			get
			{
				return this._mobaRingAttributes;
			}
			set
			{
				this._mobaRingAttributes = value;
			}
		}

		public System.Collections.Generic.List<int> mobaJoinedSeasons
		{
			get
			{
				return this._mobaJoinedSeasons;
			}
			set
			{
				this._mobaJoinedSeasons = value;
			}
		}

		public System.Collections.Generic.List<int> mobaJoinedSeasonScores
		{
			get
			{
				return this._mobaJoinedSeasonScores;
			}
			set
			{
				this._mobaJoinedSeasonScores = value;
			}
		}

		public System.Collections.Generic.List<int> mobaJoinedSeasonWorldRanks
		{
			get
			{
				return this._mobaJoinedSeasonWorldRanks;
			}
			set
			{
				this._mobaJoinedSeasonWorldRanks = value;
			}
		}

		public int mobaSeason
		{
			get
			{
				return this._mobaSeason;
			}
			set
			{
				this._mobaSeason = value;
			}
		}

		public System.Collections.Generic.List<int> mobaIgnoredSeasons
		{
			get
			{
				return this._mobaIgnoredSeasons;
			}
			set
			{
				this._mobaIgnoredSeasons = value;
			}
		}

		/// <summary>
		/// Emits each list as a short count followed by its ints, in the exact field order reading
		/// expects. For example, enabledRings [5, 9] becomes count 2, then 5, then 9, and an empty
		/// list becomes a lone count 0. Adding, removing or reordering a field here needs the same
		/// change at the same position in reading, or every later field is read from the wrong
		/// place.
		/// </summary>
		protected override bool writing()
		{
			base.writeShort(this.enabledRings.Count);
			for (int i = 0; i < this.enabledRings.Count; i++)
			{
				base.writeInt(this.enabledRings[i]);
			}
			base.writeShort(this.ownedRings.Count);
			for (int i = 0; i < this.ownedRings.Count; i++)
			{
				base.writeInt(this.ownedRings[i]);
			}
			base.writeShort(this.equippedRings.Count);
			for (int i = 0; i < this.equippedRings.Count; i++)
			{
				base.writeInt(this.equippedRings[i]);
			}
			base.writeShort(this.ladderRings.Count);
			for (int i = 0; i < this.ladderRings.Count; i++)
			{
				base.writeInt(this.ladderRings[i]);
			}
			base.writeShort(this.ladderRingAttributes.Count);
			for (int i = 0; i < this.ladderRingAttributes.Count; i++)
			{
				base.writeInt(this.ladderRingAttributes[i]);
			}
			base.writeShort(this.joinedSeasons.Count);
			for (int i = 0; i < this.joinedSeasons.Count; i++)
			{
				base.writeInt(this.joinedSeasons[i]);
			}
			base.writeShort(this.joinedSeasonScores.Count);
			for (int i = 0; i < this.joinedSeasonScores.Count; i++)
			{
				base.writeInt(this.joinedSeasonScores[i]);
			}
			base.writeShort(this.joinedSeasonWorldRanks.Count);
			for (int i = 0; i < this.joinedSeasonWorldRanks.Count; i++)
			{
				base.writeInt(this.joinedSeasonWorldRanks[i]);
			}
			// season is written as a bare int between joinedSeasonWorldRanks and ignoredSeasons,
			// at the same spot where reading takes it.
			base.writeInt(this.season);
			base.writeShort(this.ignoredSeasons.Count);
			for (int i = 0; i < this.ignoredSeasons.Count; i++)
			{
				base.writeInt(this.ignoredSeasons[i]);
			}
			// The moba group follows the same pattern with fewer lists: rings, equipped rings,
			// attributes, joined seasons, scores and ranks, then mobaSeason, then ignored seasons.
			base.writeShort(this.mobaRings.Count);
			for (int i = 0; i < this.mobaRings.Count; i++)
			{
				base.writeInt(this.mobaRings[i]);
			}
			base.writeShort(this.equippedMobaRings.Count);
			for (int i = 0; i < this.equippedMobaRings.Count; i++)
			{
				base.writeInt(this.equippedMobaRings[i]);
			}
			base.writeShort(this.mobaRingAttributes.Count);
			for (int i = 0; i < this.mobaRingAttributes.Count; i++)
			{
				base.writeInt(this.mobaRingAttributes[i]);
			}
			base.writeShort(this.mobaJoinedSeasons.Count);
			for (int i = 0; i < this.mobaJoinedSeasons.Count; i++)
			{
				base.writeInt(this.mobaJoinedSeasons[i]);
			}
			base.writeShort(this.mobaJoinedSeasonScores.Count);
			for (int i = 0; i < this.mobaJoinedSeasonScores.Count; i++)
			{
				base.writeInt(this.mobaJoinedSeasonScores[i]);
			}
			base.writeShort(this.mobaJoinedSeasonWorldRanks.Count);
			for (int i = 0; i < this.mobaJoinedSeasonWorldRanks.Count; i++)
			{
				base.writeInt(this.mobaJoinedSeasonWorldRanks[i]);
			}
			base.writeInt(this.mobaSeason);
			base.writeShort(this.mobaIgnoredSeasons.Count);
			for (int i = 0; i < this.mobaIgnoredSeasons.Count; i++)
			{
				base.writeInt(this.mobaIgnoredSeasons[i]);
			}
			return true;
		}

		/// <summary>
		/// Returns a fixed constant, the same for every instance of this class.
		/// </summary>
		public override int getId()
		{
			return 733301;
		}

		/// <summary>
		/// getQueue and getServer return null for every instance and, unlike getId, are declared
		/// without override.
		/// </summary>
		public string getQueue()
		{
			return null;
		}

		public string getServer()
		{
			return null;
		}

		/// <summary>
		/// Rebuilds the fields in the same order that writing produced them, appending each value
		/// to the list already held. The lists must therefore be empty beforehand, or the result
		/// mixes old and new values.
		/// </summary>
		protected override bool reading()
		{
			int count;
			int i;
			// The for initializer reads the count once and then resets i, so each loop consumes
			// exactly that many ints; a count of 0 or below runs no iterations and leaves the list
			// as it was.
			for (count = base.readShort(), i = 0; i < count; i++)
			{
				this.enabledRings.Add(base.readInt());
			}
			for (count = base.readShort(), i = 0; i < count; i++)
			{
				this.ownedRings.Add(base.readInt());
			}
			for (count = base.readShort(), i = 0; i < count; i++)
			{
				this.equippedRings.Add(base.readInt());
			}
			for (count = base.readShort(), i = 0; i < count; i++)
			{
				this.ladderRings.Add(base.readInt());
			}
			for (count = base.readShort(), i = 0; i < count; i++)
			{
				this.ladderRingAttributes.Add(base.readInt());
			}
			for (count = base.readShort(), i = 0; i < count; i++)
			{
				this.joinedSeasons.Add(base.readInt());
			}
			for (count = base.readShort(), i = 0; i < count; i++)
			{
				this.joinedSeasonScores.Add(base.readInt());
			}
			for (count = base.readShort(), i = 0; i < count; i++)
			{
				this.joinedSeasonWorldRanks.Add(base.readInt());
			}
			// The bare season int must be read here, after the three joined-season lists and
			// before ignoredSeasons, to mirror writing.
			this.season = base.readInt();
			for (count = base.readShort(), i = 0; i < count; i++)
			{
				this.ignoredSeasons.Add(base.readInt());
			}
			for (count = base.readShort(), i = 0; i < count; i++)
			{
				this.mobaRings.Add(base.readInt());
			}
			for (count = base.readShort(), i = 0; i < count; i++)
			{
				this.equippedMobaRings.Add(base.readInt());
			}
			for (count = base.readShort(), i = 0; i < count; i++)
			{
				this.mobaRingAttributes.Add(base.readInt());
			}
			for (count = base.readShort(), i = 0; i < count; i++)
			{
				this.mobaJoinedSeasons.Add(base.readInt());
			}
			for (count = base.readShort(), i = 0; i < count; i++)
			{
				this.mobaJoinedSeasonScores.Add(base.readInt());
			}
			for (count = base.readShort(), i = 0; i < count; i++)
			{
				this.mobaJoinedSeasonWorldRanks.Add(base.readInt());
			}
			// mobaSeason is read at the matching point in the moba group, just before
			// mobaIgnoredSeasons.
			this.mobaSeason = base.readInt();
			for (count = base.readShort(), i = 0; i < count; i++)
			{
				this.mobaIgnoredSeasons.Add(base.readInt());
			}
			return true;
		}
	}
}

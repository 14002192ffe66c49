/*
 * Maps one config record of 62 integers onto a typed object. An override of reading fills a
 * private field for each column by calling readInt once per column, and public properties expose
 * each field for reading and writing. The order of the statements in reading is the only link
 * between the incoming values and the fields: q_type comes first, q_skill_1 through q_skill_60
 * follow in numeric order, and q_default comes last. No method here checks or transforms a value,
 * so any int, including zero or a negative number, is stored as is.
 */
using MU.Data;

namespace MU.Data.Config
{
	/// <summary>
	/// Derives from CfgBean, whose reading hook this class overrides; every field stays at zero
	/// until reading runs.
	/// </summary>
	public class CHookbattleskill : CfgBean
	{
		/// <summary>
		/// The empty constructor leaves all 62 int fields at their default of zero, so a property
		/// read before reading returns 0 rather than failing.
		/// </summary>
		public CHookbattleskill() {}
		/// <summary>
		/// A static field, so one value is shared by every instance and by any code that reads the
		/// table name through the class; it is not readonly, so an assignment anywhere changes it
		/// for all callers.
		/// </summary>
		public static string TableName = "q_hookbattleskill";

		/// <summary>
		/// Each property passes straight through to its private backing field, with no validation
		/// and no side effects; setting one after reading overwrites the loaded value for this
		/// instance only.
		/// </summary>
		public int q_type { get { return _q_type; } set { _q_type = value; } }
		/// <summary>
		/// The sixty q_skill_N properties differ only in their index and are independent of one
		/// another; there is no array or indexer over them, so a caller that wants them in sequence
		/// must name each one.
		/// </summary>
		public int q_skill_1 { get { return _q_skill_1; } set { _q_skill_1 = value; } }
		public int q_skill_2 { get { return _q_skill_2; } set { _q_skill_2 = value; } }
		public int q_skill_3 { get { return _q_skill_3; } set { _q_skill_3 = value; } }
		public int q_skill_4 { get { return _q_skill_4; } set { _q_skill_4 = value; } }
		public int q_skill_5 { get { return _q_skill_5; } set { _q_skill_5 = value; } }
		public int q_skill_6 { get { return _q_skill_6; } set { _q_skill_6 = value; } }
		public int q_skill_7 { get { return _q_skill_7; } set { _q_skill_7 = value; } }
		public int q_skill_8 { get { return _q_skill_8; } set { _q_skill_8 = value; } }
		public int q_skill_9 { get { return _q_skill_9; } set { _q_skill_9 = value; } }
		public int q_skill_10 { get { return _q_skill_10; } set { _q_skill_10 = value; } }
		public int q_skill_11 { get { return _q_skill_11; } set { _q_skill_11 = value; } }
		public int q_skill_12 { get { return _q_skill_12; } set { _q_skill_12 = value; } }
		public int q_skill_13 { get { return _q_skill_13; } set { _q_skill_13 = value; } }
		public int q_skill_14 { get { return _q_skill_14; } set { _q_skill_14 = value; } }
		public int q_skill_15 { get { return _q_skill_15; } set { _q_skill_15 = value; } }
		public int q_skill_16 { get { return _q_skill_16; } set { _q_skill_16 = value; } }
		public int q_skill_17 { get { return _q_skill_17; } set { _q_skill_17 = value; } }
		public int q_skill_18 { get { return _q_skill_18; } set { _q_skill_18 = value; } }
		public int q_skill_19 { get { return _q_skill_19; } set { _q_skill_19 = value; } }
		public int q_skill_20 { get { return _q_skill_20; } set { _q_skill_20 = value; } }
		public int q_skill_21 { get { return _q_skill_21; } set { _q_skill_21 = value; } }
		public int q_skill_22 { get { return _q_skill_22; } set { _q_skill_22 = value; } }
		public int q_skill_23 { get { return _q_skill_23; } set { _q_skill_23 = value; } }
		public int q_skill_24 { get { return _q_skill_24; } set { _q_skill_24 = value; } }
		public int q_skill_25 { get { return _q_skill_25; } set { _q_skill_25 = value; } }
		public int q_skill_26 { get { return _q_skill_26; } set { _q_skill_26 = value; } }
		public int q_skill_27 { get { return _q_skill_27; } set { _q_skill_27 = value; } }
		public int q_skill_28 { get { return _q_skill_28; } set { _q_skill_28 = value; } }
		public int q_skill_29 { get { return _q_skill_29; } set { _q_skill_29 = value; } }
		public int q_skill_30 { get { return _q_skill_30; } set { _q_skill_30 = value; } }
		public int q_skill_31 { get { return _q_skill_31; } set { _q_skill_31 = value; } }
		public int q_skill_32 { get { return _q_skill_32; } set { _q_skill_32 = value; } }
		public int q_skill_33 { get { return _q_skill_33; } set { _q_skill_33 = value; } }
		public int q_skill_34 { get { return _q_skill_34; } set { _q_skill_34 = value; } }
		public int q_skill_35 { get { return _q_skill_35; } set { _q_skill_35 = value; } }
		public int q_skill_36 { get { return _q_skill_36; } set { _q_skill_36 = value; } }
		public int q_skill_37 { get { return _q_skill_37; } set { _q_skill_37 = value; } }
		public int q_skill_38 { get { return _q_skill_38; } set { _q_skill_38 = value; } }
		public int q_skill_39 { get { return _q_skill_39; } set { _q_skill_39 = value; } }
		public int q_skill_40 { get { return _q_skill_40; } set { _q_skill_40 = value; } }
		public int q_skill_41 { get { return _q_skill_41; } set { _q_skill_41 = value; } }
		public int q_skill_42 { get { return _q_skill_42; } set { _q_skill_42 = value; } }
		public int q_skill_43 { get { return _q_skill_43; } set { _q_skill_43 = value; } }
		public int q_skill_44 { get { return _q_skill_44; } set { _q_skill_44 = value; } }
		public int q_skill_45 { get { return _q_skill_45; } set { _q_skill_45 = value; } }
		public int q_skill_46 { get { return _q_skill_46; } set { _q_skill_46 = value; } }
		public int q_skill_47 { get { return _q_skill_47; } set { _q_skill_47 = value; } }
		public int q_skill_48 { get { return _q_skill_48; } set { _q_skill_48 = value; } }
		public int q_skill_49 { get { return _q_skill_49; } set { _q_skill_49 = value; } }
		public int q_skill_50 { get { return _q_skill_50; } set { _q_skill_50 = value; } }
		public int q_skill_51 { get { return _q_skill_51; } set { _q_skill_51 = value; } }
		public int q_skill_52 { get { return _q_skill_52; } set { _q_skill_52 = value; } }
		public int q_skill_53 { get { return _q_skill_53; } set { _q_skill_53 = value; } }
		public int q_skill_54 { get { return _q_skill_54; } set { _q_skill_54 = value; } }
		public int q_skill_55 { get { return _q_skill_55; } set { _q_skill_55 = value; } }
		public int q_skill_56 { get { return _q_skill_56; } set { _q_skill_56 = value; } }
		public int q_skill_57 { get { return _q_skill_57; } set { _q_skill_57 = value; } }
		public int q_skill_58 { get { return _q_skill_58; } set { _q_skill_58 = value; } }
		public int q_skill_59 { get { return _q_skill_59; } set { _q_skill_59 = value; } }
		public int q_skill_60 { get { return _q_skill_60; } set { _q_skill_60 = value; } }
		/// <summary>
		/// q_default is the last column, read after q_skill_60.
		/// </summary>
		public int q_default { get { return _q_default; } set { _q_default = value; } }

		/// <summary>
		/// Fills every field from 62 consecutive readInt calls and then reports success; it returns
		/// true unconditionally, so a failure can only surface as an exception from readInt, never
		/// as a false result.
		/// </summary>
		protected override bool reading() {
			// q_type takes the value of the first readInt call, so inserting a statement above it
			// would shift every later field by one position.
			_q_type = readInt();
			// The skill fields are assigned in ascending index order; for example, the value from
			// the second call lands in q_skill_1 and the value from the sixty-first call lands in
			// q_skill_60.
			_q_skill_1 = readInt();
			_q_skill_2 = readInt();
			_q_skill_3 = readInt();
			_q_skill_4 = readInt();
			_q_skill_5 = readInt();
			_q_skill_6 = readInt();
			_q_skill_7 = readInt();
			_q_skill_8 = readInt();
			_q_skill_9 = readInt();
			_q_skill_10 = readInt();
			_q_skill_11 = readInt();
			_q_skill_12 = readInt();
			_q_skill_13 = readInt();
			_q_skill_14 = readInt();
			_q_skill_15 = readInt();
			_q_skill_16 = readInt();
			_q_skill_17 = readInt();
			_q_skill_18 = readInt();
			_q_skill_19 = readInt();
			_q_skill_20 = readInt();
			_q_skill_21 = readInt();
			_q_skill_22 = readInt();
			_q_skill_23 = readInt();
			_q_skill_24 = readInt();
			_q_skill_25 = readInt();
			_q_skill_26 = readInt();
			_q_skill_27 = readInt();
			_q_skill_28 = readInt();
			_q_skill_29 = readInt();
			_q_skill_30 = readInt();
			_q_skill_31 = readInt();
			_q_skill_32 = readInt();
			_q_skill_33 = readInt();
			_q_skill_34 = readInt();
			_q_skill_35 = readInt();
			_q_skill_36 = readInt();
			_q_skill_37 = readInt();
			_q_skill_38 = readInt();
			_q_skill_39 = readInt();
			_q_skill_40 = readInt();
			_q_skill_41 = readInt();
			_q_skill_42 = readInt();
			_q_skill_43 = readInt();
			_q_skill_44 = readInt();
			_q_skill_45 = readInt();
			_q_skill_46 = readInt();
			_q_skill_47 = readInt();
			_q_skill_48 = readInt();
			_q_skill_49 = readInt();
			_q_skill_50 = readInt();
			_q_skill_51 = readInt();
			_q_skill_52 = readInt();
			_q_skill_53 = readInt();
			_q_skill_54 = readInt();
			_q_skill_55 = readInt();
			_q_skill_56 = readInt();
			_q_skill_57 = readInt();
			_q_skill_58 = readInt();
			_q_skill_59 = readInt();
			_q_skill_60 = readInt();
			// The sixty-second and final call feeds q_default; a new field only receives a value
			// if it is given its own readInt call here, at the position its value occupies.
			_q_default = readInt();
			return true;
		}

		/// <summary>
		/// These backing fields are written only by reading and by the property setters; nothing
		/// else in the class touches them.
		/// </summary>
		private int _q_type;
		private int _q_skill_1;
		private int _q_skill_2;
		private int _q_skill_3;
		private int _q_skill_4;
		private int _q_skill_5;
		private int _q_skill_6;
		private int _q_skill_7;
		private int _q_skill_8;
		private int _q_skill_9;
		private int _q_skill_10;
		private int _q_skill_11;
		private int _q_skill_12;
		private int _q_skill_13;
		private int _q_skill_14;
		private int _q_skill_15;
		private int _q_skill_16;
		private int _q_skill_17;
		private int _q_skill_18;
		private int _q_skill_19;
		private int _q_skill_20;
		private int _q_skill_21;
		private int _q_skill_22;
		private int _q_skill_23;
		private int _q_skill_24;
		private int _q_skill_25;
		private int _q_skill_26;
		private int _q_skill_27;
		private int _q_skill_28;
		private int _q_skill_29;
		private int _q_skill_30;
		private int _q_skill_31;
		private int _q_skill_32;
		private int _q_skill_33;
		private int _q_skill_34;
		private int _q_skill_35;
		private int _q_skill_36;
		private int _q_skill_37;
		private int _q_skill_38;
		private int _q_skill_39;
		private int _q_skill_40;
		private int _q_skill_41;
		private int _q_skill_42;
		private int _q_skill_43;
		private int _q_skill_44;
		private int _q_skill_45;
		private int _q_skill_46;
		private int _q_skill_47;
		private int _q_skill_48;
		private int _q_skill_49;
		private int _q_skill_50;
		private int _q_skill_51;
		private int _q_skill_52;
		private int _q_skill_53;
		private int _q_skill_54;
		private int _q_skill_55;
		private int _q_skill_56;
		private int _q_skill_57;
		private int _q_skill_58;
		private int _q_skill_59;
		private int _q_skill_60;
		/// <summary>
		/// Declared last to match its place in reading, although declaration order has no effect on
		/// which value a field receives.
		/// </summary>
		private int _q_default;
	}
}

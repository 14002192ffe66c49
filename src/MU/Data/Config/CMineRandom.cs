/*
 * Holds one row of the table named by TableName as a CfgBean: three integers, fifty text slots and
 * a closing integer, all filled by reading() through the base class's sequential readers. Integers
 * are stored directly, while each text slot keeps only an index from ReadStringIdx and turns it
 * into text through GetString each time its property is read, unless a non-null value has been
 * assigned through the setter. The order of the read calls in reading() defines the record layout.
 * Properties read before reading() has run return zero for integers and GetString(0) for text
 * slots, because the index fields still hold their default.
 */
namespace MU.Data.Config
{
    /// <summary>
    /// Inherits readInt, ReadStringIdx and GetString from CfgBean and supplies its own field order
    /// by overriding reading(). No constructor is declared, so every field starts at its default of
    /// zero or null.
    /// </summary>
    public class CMineRandom: CfgBean
    {
        /// <summary>
        /// Public static and not readonly, so one value is shared by all instances and any code can
        /// reassign it. Nothing inside this class reads it.
        /// </summary>
        public static string TableName = "q_mine_random";
        /// <summary>
        /// Integer columns live only in these private backing fields. Each is written once per
        /// record by reading() and is otherwise changed only through its matching setter.
        /// </summary>
        private int _q_id;
        private int _q_type;
        private int _q_spend;
		/// <summary>
		/// Each text slot uses a pair of fields: idx_ holds the index returned by ReadStringIdx,
		/// and the underscore field holds an optional override. The override stays null after
		/// reading(), so the getter resolves text through the index until a setter supplies a
		/// value.
		/// </summary>
		private int idx_q_goods1;
		private string _q_goods1;
		private int idx_q_goods2;
		private string _q_goods2;
		private int idx_q_goods3;
		private string _q_goods3;
		private int idx_q_goods4;
		private string _q_goods4;
		private int idx_q_goods5;
		private string _q_goods5;
		private int idx_q_goods6;
		private string _q_goods6;
		private int idx_q_goods7;
		private string _q_goods7;
		private int idx_q_goods8;
		private string _q_goods8;
		private int idx_q_goods9;
		private string _q_goods9;
		private int idx_q_goods10;
		private string _q_goods10;
		private int idx_q_goods11;
		private string _q_goods11;
		private int idx_q_goods12;
		private string _q_goods12;
		private int idx_q_goods13;
		private string _q_goods13;
		private int idx_q_goods14;
		private string _q_goods14;
		private int idx_q_goods15;
		private string _q_goods15;
		private int idx_q_goods16;
		private string _q_goods16;
		private int idx_q_goods17;
		private string _q_goods17;
		private int idx_q_goods18;
		private string _q_goods18;
		private int idx_q_goods19;
		private string _q_goods19;
		private int idx_q_goods20;
		private string _q_goods20;
		private int idx_q_goods21;
		private string _q_goods21;
		private int idx_q_goods22;
		private string _q_goods22;
		private int idx_q_goods23;
		private string _q_goods23;
		private int idx_q_goods24;
		private string _q_goods24;
		private int idx_q_goods25;
		private string _q_goods25;
		private int idx_q_goods26;
		private string _q_goods26;
		private int idx_q_goods27;
		private string _q_goods27;
		private int idx_q_goods28;
		private string _q_goods28;
		private int idx_q_goods29;
		private string _q_goods29;
		private int idx_q_goods30;
		private string _q_goods30;
		private int idx_q_goods31;
		private string _q_goods31;
		private int idx_q_goods32;
		private string _q_goods32;
		private int idx_q_goods33;
		private string _q_goods33;
		private int idx_q_goods34;
		private string _q_goods34;
		private int idx_q_goods35;
		private string _q_goods35;
		private int idx_q_goods36;
		private string _q_goods36;
		private int idx_q_goods37;
		private string _q_goods37;
		private int idx_q_goods38;
		private string _q_goods38;
		private int idx_q_goods39;
		private string _q_goods39;
		private int idx_q_goods40;
		private string _q_goods40;
		private int idx_q_goods41;
		private string _q_goods41;
		private int idx_q_goods42;
		private string _q_goods42;
		private int idx_q_goods43;
		private string _q_goods43;
		private int idx_q_goods44;
		private string _q_goods44;
		private int idx_q_goods45;
		private string _q_goods45;
		private int idx_q_goods46;
		private string _q_goods46;
		private int idx_q_goods47;
		private string _q_goods47;
		private int idx_q_goods48;
		private string _q_goods48;
		private int idx_q_goods49;
		private string _q_goods49;
		/// <summary>
		/// Slot fifty is the last pair. Adding another slot needs a new pair, a property and a
		/// ReadStringIdx call placed after idx_q_goods50 in reading(), and it only lines up if each
		/// record carries that extra value in the same position.
		/// </summary>
		private int idx_q_goods50;
		private string _q_goods50;
        /// <summary>
        /// Read last in reading(), after all fifty string indexes, so any change in the number of
        /// slots moves where this integer comes from.
        /// </summary>
        private int _q_random_num;

        /// <summary>
        /// The plain integer properties expose the backing field directly. A value set here changes
        /// only this object and is replaced if reading() runs again on it.
        /// </summary>
        public int q_id
        {
           get { return _q_id; }
           set { _q_id = value; }
        }
        public int q_type
        {
           get { return _q_type; }
           set { _q_type = value; }
        }
        public int q_spend
        {
           get { return _q_spend; }
           set { _q_spend = value; }
        }
        /// <summary>
        /// Each q_goodsN property pairs with idx_q_goodsN of the same number. A copied block whose
        /// field or index number was left unchanged would return another slot's text without any
        /// error.
        /// </summary>
        public string q_goods1
        {
           // Worked case: after reading() stores index 7 in idx_q_goods1 and _q_goods1 is still
           // null, each read calls GetString(7). The result is not stored back, so repeated reads
           // repeat the lookup.
           get { return _q_goods1 == null ? GetString(idx_q_goods1) : _q_goods1; }
           // Assigning a string makes the getter return it without touching the index. Assigning
           // null restores the lookup through idx_q_goods1, so a null override cannot be told
           // apart from no override.
           set { _q_goods1 = value; }
        }
        public string q_goods2
        {
           get { return _q_goods2 == null ? GetString(idx_q_goods2) : _q_goods2; }
           set { _q_goods2 = value; }
        }
        public string q_goods3
        {
           get { return _q_goods3 == null ? GetString(idx_q_goods3) : _q_goods3; }
           set { _q_goods3 = value; }
        }
        public string q_goods4
        {
           get { return _q_goods4 == null ? GetString(idx_q_goods4) : _q_goods4; }
           set { _q_goods4 = value; }
        }
        public string q_goods5
        {
           get { return _q_goods5 == null ? GetString(idx_q_goods5) : _q_goods5; }
           set { _q_goods5 = value; }
        }
        public string q_goods6
        {
           get { return _q_goods6 == null ? GetString(idx_q_goods6) : _q_goods6; }
           set { _q_goods6 = value; }
        }
        public string q_goods7
        {
           get { return _q_goods7 == null ? GetString(idx_q_goods7) : _q_goods7; }
           set { _q_goods7 = value; }
        }
        public string q_goods8
        {
           get { return _q_goods8 == null ? GetString(idx_q_goods8) : _q_goods8; }
           set { _q_goods8 = value; }
        }
        public string q_goods9
        {
           get { return _q_goods9 == null ? GetString(idx_q_goods9) : _q_goods9; }
           set { _q_goods9 = value; }
        }
        public string q_goods10
        {
           get { return _q_goods10 == null ? GetString(idx_q_goods10) : _q_goods10; }
           set { _q_goods10 = value; }
        }
        public string q_goods11
        {
           get { return _q_goods11 == null ? GetString(idx_q_goods11) : _q_goods11; }
           set { _q_goods11 = value; }
        }
        public string q_goods12
        {
           get { return _q_goods12 == null ? GetString(idx_q_goods12) : _q_goods12; }
           set { _q_goods12 = value; }
        }
        public string q_goods13
        {
           get { return _q_goods13 == null ? GetString(idx_q_goods13) : _q_goods13; }
           set { _q_goods13 = value; }
        }
        public string q_goods14
        {
           get { return _q_goods14 == null ? GetString(idx_q_goods14) : _q_goods14; }
           set { _q_goods14 = value; }
        }
        public string q_goods15
        {
           get { return _q_goods15 == null ? GetString(idx_q_goods15) : _q_goods15; }
           set { _q_goods15 = value; }
        }
        public string q_goods16
        {
           get { return _q_goods16 == null ? GetString(idx_q_goods16) : _q_goods16; }
           set { _q_goods16 = value; }
        }
        public string q_goods17
        {
           get { return _q_goods17 == null ? GetString(idx_q_goods17) : _q_goods17; }
           set { _q_goods17 = value; }
        }
        public string q_goods18
        {
           get { return _q_goods18 == null ? GetString(idx_q_goods18) : _q_goods18; }
           set { _q_goods18 = value; }
        }
        public string q_goods19
        {
           get { return _q_goods19 == null ? GetString(idx_q_goods19) : _q_goods19; }
           set { _q_goods19 = value; }
        }
        public string q_goods20
        {
           get { return _q_goods20 == null ? GetString(idx_q_goods20) : _q_goods20; }
           set { _q_goods20 = value; }
        }
        public string q_goods21
        {
           get { return _q_goods21 == null ? GetString(idx_q_goods21) : _q_goods21; }
           set { _q_goods21 = value; }
        }
        public string q_goods22
        {
           get { return _q_goods22 == null ? GetString(idx_q_goods22) : _q_goods22; }
           set { _q_goods22 = value; }
        }
        public string q_goods23
        {
           get { return _q_goods23 == null ? GetString(idx_q_goods23) : _q_goods23; }
           set { _q_goods23 = value; }
        }
        public string q_goods24
        {
           get { return _q_goods24 == null ? GetString(idx_q_goods24) : _q_goods24; }
           set { _q_goods24 = value; }
        }
        public string q_goods25
        {
           get { return _q_goods25 == null ? GetString(idx_q_goods25) : _q_goods25; }
           set { _q_goods25 = value; }
        }
        public string q_goods26
        {
           get { return _q_goods26 == null ? GetString(idx_q_goods26) : _q_goods26; }
           set { _q_goods26 = value; }
        }
        public string q_goods27
        {
           get { return _q_goods27 == null ? GetString(idx_q_goods27) : _q_goods27; }
           set { _q_goods27 = value; }
        }
        public string q_goods28
        {
           get { return _q_goods28 == null ? GetString(idx_q_goods28) : _q_goods28; }
           set { _q_goods28 = value; }
        }
        public string q_goods29
        {
           get { return _q_goods29 == null ? GetString(idx_q_goods29) : _q_goods29; }
           set { _q_goods29 = value; }
        }
        public string q_goods30
        {
           get { return _q_goods30 == null ? GetString(idx_q_goods30) : _q_goods30; }
           set { _q_goods30 = value; }
        }
        public string q_goods31
        {
           get { return _q_goods31 == null ? GetString(idx_q_goods31) : _q_goods31; }
           set { _q_goods31 = value; }
        }
        public string q_goods32
        {
           get { return _q_goods32 == null ? GetString(idx_q_goods32) : _q_goods32; }
           set { _q_goods32 = value; }
        }
        public string q_goods33
        {
           get { return _q_goods33 == null ? GetString(idx_q_goods33) : _q_goods33; }
           set { _q_goods33 = value; }
        }
        public string q_goods34
        {
           get { return _q_goods34 == null ? GetString(idx_q_goods34) : _q_goods34; }
           set { _q_goods34 = value; }
        }
        public string q_goods35
        {
           get { return _q_goods35 == null ? GetString(idx_q_goods35) : _q_goods35; }
           set { _q_goods35 = value; }
        }
        public string q_goods36
        {
           get { return _q_goods36 == null ? GetString(idx_q_goods36) : _q_goods36; }
           set { _q_goods36 = value; }
        }
        public string q_goods37
        {
           get { return _q_goods37 == null ? GetString(idx_q_goods37) : _q_goods37; }
           set { _q_goods37 = value; }
        }
        public string q_goods38
        {
           get { return _q_goods38 == null ? GetString(idx_q_goods38) : _q_goods38; }
           set { _q_goods38 = value; }
        }
        public string q_goods39
        {
           get { return _q_goods39 == null ? GetString(idx_q_goods39) : _q_goods39; }
           set { _q_goods39 = value; }
        }
        public string q_goods40
        {
           get { return _q_goods40 == null ? GetString(idx_q_goods40) : _q_goods40; }
           set { _q_goods40 = value; }
        }
        public string q_goods41
        {
           get { return _q_goods41 == null ? GetString(idx_q_goods41) : _q_goods41; }
           set { _q_goods41 = value; }
        }
        public string q_goods42
        {
           get { return _q_goods42 == null ? GetString(idx_q_goods42) : _q_goods42; }
           set { _q_goods42 = value; }
        }
        public string q_goods43
        {
           get { return _q_goods43 == null ? GetString(idx_q_goods43) : _q_goods43; }
           set { _q_goods43 = value; }
        }
        public string q_goods44
        {
           get { return _q_goods44 == null ? GetString(idx_q_goods44) : _q_goods44; }
           set { _q_goods44 = value; }
        }
        public string q_goods45
        {
           get { return _q_goods45 == null ? GetString(idx_q_goods45) : _q_goods45; }
           set { _q_goods45 = value; }
        }
        public string q_goods46
        {
           get { return _q_goods46 == null ? GetString(idx_q_goods46) : _q_goods46; }
           set { _q_goods46 = value; }
        }
        public string q_goods47
        {
           get { return _q_goods47 == null ? GetString(idx_q_goods47) : _q_goods47; }
           set { _q_goods47 = value; }
        }
        public string q_goods48
        {
           get { return _q_goods48 == null ? GetString(idx_q_goods48) : _q_goods48; }
           set { _q_goods48 = value; }
        }
        public string q_goods49
        {
           get { return _q_goods49 == null ? GetString(idx_q_goods49) : _q_goods49; }
           set { _q_goods49 = value; }
        }
        public string q_goods50
        {
           // Same null-check fallback as every other slot. An empty string set here is returned as
           // is, since only null triggers the lookup.
           get { return _q_goods50 == null ? GetString(idx_q_goods50) : _q_goods50; }
           set { _q_goods50 = value; }
        }
        /// <summary>
        /// Unlike the text slots, this integer has no index step and is returned exactly as read.
        /// </summary>
        public int q_random_num
        {
           get { return _q_random_num; }
           set { _q_random_num = value; }
        }
        /// <summary>
        /// Fills the fields from the current record using the inherited readers: one readInt for
        /// each of the three leading integers, fifty ReadStringIdx calls and one final readInt, 54
        /// reads in all.
        /// </summary>
        protected override bool reading()
		{
			// The three leading integers are read before any string index, matching their position
			// in the record. Swapping two of these readInt lines would swap the stored values
			// without raising any error.
			_q_id= readInt();
			_q_type= readInt();
			_q_spend= readInt();
			// Only the index is stored here. The text is whatever GetString returns for this index
			// at the moment q_goods1 is read, not at load time.
			idx_q_goods1 = ReadStringIdx();
			idx_q_goods2 = ReadStringIdx();
			idx_q_goods3 = ReadStringIdx();
			idx_q_goods4 = ReadStringIdx();
			idx_q_goods5 = ReadStringIdx();
			idx_q_goods6 = ReadStringIdx();
			idx_q_goods7 = ReadStringIdx();
			idx_q_goods8 = ReadStringIdx();
			idx_q_goods9 = ReadStringIdx();
			idx_q_goods10 = ReadStringIdx();
			idx_q_goods11 = ReadStringIdx();
			idx_q_goods12 = ReadStringIdx();
			idx_q_goods13 = ReadStringIdx();
			idx_q_goods14 = ReadStringIdx();
			idx_q_goods15 = ReadStringIdx();
			idx_q_goods16 = ReadStringIdx();
			idx_q_goods17 = ReadStringIdx();
			idx_q_goods18 = ReadStringIdx();
			idx_q_goods19 = ReadStringIdx();
			idx_q_goods20 = ReadStringIdx();
			idx_q_goods21 = ReadStringIdx();
			idx_q_goods22 = ReadStringIdx();
			idx_q_goods23 = ReadStringIdx();
			idx_q_goods24 = ReadStringIdx();
			idx_q_goods25 = ReadStringIdx();
			idx_q_goods26 = ReadStringIdx();
			idx_q_goods27 = ReadStringIdx();
			idx_q_goods28 = ReadStringIdx();
			idx_q_goods29 = ReadStringIdx();
			idx_q_goods30 = ReadStringIdx();
			idx_q_goods31 = ReadStringIdx();
			idx_q_goods32 = ReadStringIdx();
			idx_q_goods33 = ReadStringIdx();
			idx_q_goods34 = ReadStringIdx();
			idx_q_goods35 = ReadStringIdx();
			idx_q_goods36 = ReadStringIdx();
			idx_q_goods37 = ReadStringIdx();
			idx_q_goods38 = ReadStringIdx();
			idx_q_goods39 = ReadStringIdx();
			idx_q_goods40 = ReadStringIdx();
			idx_q_goods41 = ReadStringIdx();
			idx_q_goods42 = ReadStringIdx();
			idx_q_goods43 = ReadStringIdx();
			idx_q_goods44 = ReadStringIdx();
			idx_q_goods45 = ReadStringIdx();
			idx_q_goods46 = ReadStringIdx();
			idx_q_goods47 = ReadStringIdx();
			idx_q_goods48 = ReadStringIdx();
			idx_q_goods49 = ReadStringIdx();
			// Last of the fifty slot indexes. The number of ReadStringIdx calls here has to equal
			// the number of slot values in each record.
			idx_q_goods50 = ReadStringIdx();
			// Read after the slots, so the intended value lands in _q_random_num only if exactly
			// fifty indexes came before it.
			_q_random_num= readInt();
	        // Always reports success. If readInt or ReadStringIdx throws, nothing here catches it,
	        // so the exception passes up to the caller.
	        return true;
		}
    }
}

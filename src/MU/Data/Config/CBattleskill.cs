/*
 * Holds one row of the q_battleskill table. reading, reached through the CfgBean base, fills
 * sixty-two ints in a fixed order: q_type, then q_skill_1 through q_skill_60, then q_default. The
 * properties hand those values back unchanged. Nothing groups the slots as a collection, so code
 * that walks the skill slots has to name each property. Setters change only this object's copy,
 * and no code shown here writes a value back to the table. Before reading runs, every field holds
 * the int default of zero.
 */
namespace MU.Data.Config
{
    public class CBattleskill : CfgBean
    {
        /// <summary>
        /// The table name is static, so every CBattleskill instance shares it. Because it is a
        /// plain public field, any assignment changes it for all of them.
        /// </summary>
        public static string TableName = "q_battleskill";

        /// <summary>
        /// Read first, so it takes the record's first int. Moving its read below the skill reads
        /// would shift every slot's value by one.
        /// </summary>
        private int _q_type;

        public int q_type
        {
            get { return _q_type; }
            set { _q_type = value;}
        }

        /// <summary>
        /// The number in each slot name matches its read position after q_type. q_skill_1 is the
        /// second int of the record, and q_skill_n is int n + 1.
        /// </summary>
        private int _q_skill_1;

        /// <summary>
        /// Like every property here, get and set pass the value straight through with no range
        /// check. Zero, negative or repeated skill ids are kept exactly as read.
        /// </summary>
        public int q_skill_1
        {
            get { return _q_skill_1; }
            set { _q_skill_1 = value;}
        }

        private int _q_skill_2;

        public int q_skill_2
        {
            get { return _q_skill_2; }
            set { _q_skill_2 = value;}
        }

        private int _q_skill_3;

        public int q_skill_3
        {
            get { return _q_skill_3; }
            set { _q_skill_3 = value;}
        }

        private int _q_skill_4;

        public int q_skill_4
        {
            get { return _q_skill_4; }
            set { _q_skill_4 = value;}
        }

        private int _q_skill_5;

        public int q_skill_5
        {
            get { return _q_skill_5; }
            set { _q_skill_5 = value;}
        }

        private int _q_skill_6;

        public int q_skill_6
        {
            get { return _q_skill_6; }
            set { _q_skill_6 = value;}
        }

        private int _q_skill_7;

        public int q_skill_7
        {
            get { return _q_skill_7; }
            set { _q_skill_7 = value;}
        }

        private int _q_skill_8;

        public int q_skill_8
        {
            get { return _q_skill_8; }
            set { _q_skill_8 = value;}
        }

        private int _q_skill_9;

        public int q_skill_9
        {
            get { return _q_skill_9; }
            set { _q_skill_9 = value;}
        }

        private int _q_skill_10;

        public int q_skill_10
        {
            get { return _q_skill_10; }
            set { _q_skill_10 = value;}
        }

        private int _q_skill_11;

        public int q_skill_11
        {
            get { return _q_skill_11; }
            set { _q_skill_11 = value;}
        }

        private int _q_skill_12;

        public int q_skill_12
        {
            get { return _q_skill_12; }
            set { _q_skill_12 = value;}
        }

        private int _q_skill_13;

        public int q_skill_13
        {
            get { return _q_skill_13; }
            set { _q_skill_13 = value;}
        }

        private int _q_skill_14;

        public int q_skill_14
        {
            get { return _q_skill_14; }
            set { _q_skill_14 = value;}
        }

        private int _q_skill_15;

        public int q_skill_15
        {
            get { return _q_skill_15; }
            set { _q_skill_15 = value;}
        }

        private int _q_skill_16;

        public int q_skill_16
        {
            get { return _q_skill_16; }
            set { _q_skill_16 = value;}
        }

        private int _q_skill_17;

        public int q_skill_17
        {
            get { return _q_skill_17; }
            set { _q_skill_17 = value;}
        }

        private int _q_skill_18;

        public int q_skill_18
        {
            get { return _q_skill_18; }
            set { _q_skill_18 = value;}
        }

        private int _q_skill_19;

        public int q_skill_19
        {
            get { return _q_skill_19; }
            set { _q_skill_19 = value;}
        }

        /// <summary>
        /// q_skill_20 is the twenty-first int read, so slots 1 to 20 together cover ints 2 to 21 of
        /// the record.
        /// </summary>
        private int _q_skill_20;

        public int q_skill_20
        {
            get { return _q_skill_20; }
            set { _q_skill_20 = value;}
        }

        private int _q_skill_21;

        public int q_skill_21
        {
            get { return _q_skill_21; }
            set { _q_skill_21 = value;}
        }

        private int _q_skill_22;

        public int q_skill_22
        {
            get { return _q_skill_22; }
            set { _q_skill_22 = value;}
        }

        private int _q_skill_23;

        public int q_skill_23
        {
            get { return _q_skill_23; }
            set { _q_skill_23 = value;}
        }

        private int _q_skill_24;

        public int q_skill_24
        {
            get { return _q_skill_24; }
            set { _q_skill_24 = value;}
        }

        private int _q_skill_25;

        public int q_skill_25
        {
            get { return _q_skill_25; }
            set { _q_skill_25 = value;}
        }

        private int _q_skill_26;

        public int q_skill_26
        {
            get { return _q_skill_26; }
            set { _q_skill_26 = value;}
        }

        private int _q_skill_27;

        public int q_skill_27
        {
            get { return _q_skill_27; }
            set { _q_skill_27 = value;}
        }

        private int _q_skill_28;

        public int q_skill_28
        {
            get { return _q_skill_28; }
            set { _q_skill_28 = value;}
        }

        private int _q_skill_29;

        public int q_skill_29
        {
            get { return _q_skill_29; }
            set { _q_skill_29 = value;}
        }

        private int _q_skill_30;

        public int q_skill_30
        {
            get { return _q_skill_30; }
            set { _q_skill_30 = value;}
        }

        private int _q_skill_31;

        public int q_skill_31
        {
            get { return _q_skill_31; }
            set { _q_skill_31 = value;}
        }

        private int _q_skill_32;

        public int q_skill_32
        {
            get { return _q_skill_32; }
            set { _q_skill_32 = value;}
        }

        private int _q_skill_33;

        public int q_skill_33
        {
            get { return _q_skill_33; }
            set { _q_skill_33 = value;}
        }

        private int _q_skill_34;

        public int q_skill_34
        {
            get { return _q_skill_34; }
            set { _q_skill_34 = value;}
        }

        private int _q_skill_35;

        public int q_skill_35
        {
            get { return _q_skill_35; }
            set { _q_skill_35 = value;}
        }

        private int _q_skill_36;

        public int q_skill_36
        {
            get { return _q_skill_36; }
            set { _q_skill_36 = value;}
        }

        private int _q_skill_37;

        public int q_skill_37
        {
            get { return _q_skill_37; }
            set { _q_skill_37 = value;}
        }

        private int _q_skill_38;

        public int q_skill_38
        {
            get { return _q_skill_38; }
            set { _q_skill_38 = value;}
        }

        private int _q_skill_39;

        public int q_skill_39
        {
            get { return _q_skill_39; }
            set { _q_skill_39 = value;}
        }

        /// <summary>
        /// As an example of the position rule, q_skill_40 is filled by the forty-first readInt
        /// call, counting the q_type read as the first.
        /// </summary>
        private int _q_skill_40;

        public int q_skill_40
        {
            get { return _q_skill_40; }
            set { _q_skill_40 = value;}
        }

        private int _q_skill_41;

        public int q_skill_41
        {
            get { return _q_skill_41; }
            set { _q_skill_41 = value;}
        }

        private int _q_skill_42;

        public int q_skill_42
        {
            get { return _q_skill_42; }
            set { _q_skill_42 = value;}
        }

        private int _q_skill_43;

        public int q_skill_43
        {
            get { return _q_skill_43; }
            set { _q_skill_43 = value;}
        }

        private int _q_skill_44;

        public int q_skill_44
        {
            get { return _q_skill_44; }
            set { _q_skill_44 = value;}
        }

        private int _q_skill_45;

        public int q_skill_45
        {
            get { return _q_skill_45; }
            set { _q_skill_45 = value;}
        }

        private int _q_skill_46;

        public int q_skill_46
        {
            get { return _q_skill_46; }
            set { _q_skill_46 = value;}
        }

        private int _q_skill_47;

        public int q_skill_47
        {
            get { return _q_skill_47; }
            set { _q_skill_47 = value;}
        }

        private int _q_skill_48;

        public int q_skill_48
        {
            get { return _q_skill_48; }
            set { _q_skill_48 = value;}
        }

        private int _q_skill_49;

        public int q_skill_49
        {
            get { return _q_skill_49; }
            set { _q_skill_49 = value;}
        }

        private int _q_skill_50;

        public int q_skill_50
        {
            get { return _q_skill_50; }
            set { _q_skill_50 = value;}
        }

        private int _q_skill_51;

        public int q_skill_51
        {
            get { return _q_skill_51; }
            set { _q_skill_51 = value;}
        }

        private int _q_skill_52;

        public int q_skill_52
        {
            get { return _q_skill_52; }
            set { _q_skill_52 = value;}
        }

        private int _q_skill_53;

        public int q_skill_53
        {
            get { return _q_skill_53; }
            set { _q_skill_53 = value;}
        }

        private int _q_skill_54;

        public int q_skill_54
        {
            get { return _q_skill_54; }
            set { _q_skill_54 = value;}
        }

        private int _q_skill_55;

        public int q_skill_55
        {
            get { return _q_skill_55; }
            set { _q_skill_55 = value;}
        }

        private int _q_skill_56;

        public int q_skill_56
        {
            get { return _q_skill_56; }
            set { _q_skill_56 = value;}
        }

        private int _q_skill_57;

        public int q_skill_57
        {
            get { return _q_skill_57; }
            set { _q_skill_57 = value;}
        }

        private int _q_skill_58;

        public int q_skill_58
        {
            get { return _q_skill_58; }
            set { _q_skill_58 = value;}
        }

        private int _q_skill_59;

        public int q_skill_59
        {
            get { return _q_skill_59; }
            set { _q_skill_59 = value;}
        }

        /// <summary>
        /// The last skill slot is the sixty-first int. It is the only slot read directly before
        /// q_default.
        /// </summary>
        private int _q_skill_60;

        public int q_skill_60
        {
            get { return _q_skill_60; }
            set { _q_skill_60 = value;}
        }

        /// <summary>
        /// Read last, as the sixty-second int. A new column placed before it in the data needs its
        /// readInt before this one, or q_default would receive that column's value.
        /// </summary>
        private int _q_default;

        public int q_default
        {
            get { return _q_default; }
            set { _q_default = value;}
        }

        /// <summary>
        /// Overrides the CfgBean hook. Each readInt call takes the next int, so the assignment
        /// order below is the column order and must match the row layout exactly.
        /// </summary>
        protected override bool reading()
        {
            // There are sixty-two reads in all: one for q_type, sixty for the skill slots and one
            // for q_default.
            _q_type = readInt();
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
            // This is the final read for the row; no value is read after q_default here.
            _q_default = readInt();

            // Returns true whatever values were read. This method does no count or range check of
            // its own.
            return true;
        }
    }
}

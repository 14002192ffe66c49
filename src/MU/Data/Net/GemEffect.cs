/*
 * Defines two serializable beans: GemEffect pairs a byte position with an int level, and
 * GemInfoOld carries a long id, an int exp and four byte fields. Each class writes its fields in a
 * fixed order and reads them back in that same order, so the order of the write calls is the
 * layout. Nothing in this file links the two classes.
 */
using MU.Data.Net;
namespace MU.Data.Net
{
    public class GemEffect : Bean
    {
        private byte _position;
        private int _level;
        public GemEffect()
        {
        }

        public byte position
        {
            get
            {
                return this._position;
            }
            set
            {
                this._position = value;
            }
        }

        public int level
        {
            get
            {
                return this._level;
            }
            set
            {
                this._level = value;
            }
        }

        /// <summary>
        /// Position goes first as a byte, then level as an int; ResGemEffectMessage nests this bean
        /// through writeBean and readBean&lt;GemEffect&gt;, so it depends on this layout.
        /// </summary>
        protected override bool writing()
        {
            base.writeByte(this.position);
            base.writeInt(this.level);
            return true;
        }

        protected override bool reading()
        {
            this.position = base.readByte();
            this.level = base.readInt();
            return true;
        }
    }

    /// <summary>
    /// level, type, grid and isAct are bytes here, so each holds only 0 to 255.
    /// </summary>
    public class GemInfoOld : Bean
	{
		private long _id;
		private byte _level;
		private byte _type;
		private int _exp;
		private byte _grid;
		private byte _isAct;
		public GemInfoOld()
		{
		}
		
		public long id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}
		
		public byte level
		{
			get
			{
				return this._level;
			}
			set
			{
				this._level = value;
			}
		}
		
		public byte type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}
		
		public int exp
		{
			get
			{
				return this._exp;
			}
			set
			{
				this._exp = value;
			}
		}
		
		public byte grid
		{
			get
			{
				return this._grid;
			}
			set
			{
				this._grid = value;
			}
		}

        public byte isAct
		{
			get
			{
				return this._isAct;
			}
			set
			{
				this._isAct = value;
			}
		}
		
		/// <summary>
		/// The layout is id, level, type, exp, grid, isAct; the byte fields on either side of exp
		/// must keep their positions for reading to line up.
		/// </summary>
		protected override bool writing()
		{
			base.writeLong(this.id);
			base.writeByte(this.level);
			base.writeByte(this.type);
			base.writeInt(this.exp);
			base.writeByte(this.grid);
			base.writeByte(this.isAct);
			return true;
		}
		
		protected override bool reading()
		{
			this.id = base.readLong();
			this.level = base.readByte();
			this.type = base.readByte();
			this.exp = base.readInt();
			this.grid = base.readByte();
            this.isAct = base.readByte();
			return true;
		}
	}
}

/*
 * A buff parameter bean that serializes a byte type followed by an int value, and reading()
 * consumes the two fields in the same order writing() emits them.
 */
namespace MU.Data.Net
{
	///<summary>
	/// buff参数
	///</summary>
	public class BuffPara:Bean
	{
		private byte _type;
		private int _value;
		public BuffPara()
		{
		}
		public byte type{get { return _type;} set {_type = value;}}
		public int value{get { return _value;} set {_value = value;}}

		protected override bool writing()
		{
			writeByte(type);
			writeInt(value);
			return true;
		}

		protected override bool reading()
		{
			type = readByte();
			value = readInt();
			return true;
		}
	}
}

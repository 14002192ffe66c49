/*
 * Holds one row of the name table: an id, a first name with its type, male and female second
 * names, and a second name type. Text columns are stored as indexes that the getters resolve
 * through GetString unless overridden by a non-null assignment. The reading override takes the
 * columns in declaration order.
 */
namespace MU.Data.Config 
{
// Code Generator Generated Code (Do not modify by hand!)
	public class CNamecfg : CfgBean
	{
        public static string TableName = "q_namecfg";

		private int _ID;
		public int ID 
		{
			get {return _ID;}
			set {_ID = value;}
		}

		private int idx_FirstName;
		private string _FirstName;
		public string FirstName 
		{
			get {return _FirstName == null ? GetString(idx_FirstName) : _FirstName;}
			set {_FirstName = value;}
		}

		private int _FirstNametype;
		public int FirstNametype 
		{
			get {return _FirstNametype;}
			set {_FirstNametype = value;}
		}

		/// <summary>
		/// The male and female second names are separate text columns, read back to back, male
		/// first.
		/// </summary>
		private int idx_SecondNameMale;
		private string _SecondNameMale;
		public string SecondNameMale 
		{
			get {return _SecondNameMale == null ? GetString(idx_SecondNameMale) : _SecondNameMale;}
			set {_SecondNameMale = value;}
		}

		private int idx_SecondNameFemale;
		private string _SecondNameFemale;
		public string SecondNameFemale 
		{
			get {return _SecondNameFemale == null ? GetString(idx_SecondNameFemale) : _SecondNameFemale;}
			set {_SecondNameFemale = value;}
		}

		private int _SecondNametype;
		public int SecondNametype 
		{
			get {return _SecondNametype;}
			set {_SecondNametype = value;}
		}


		protected override bool reading()
		{
			_ID = readInt();

			idx_FirstName = ReadStringIdx();

			_FirstNametype = readInt();

			idx_SecondNameMale = ReadStringIdx();

			idx_SecondNameFemale = ReadStringIdx();

			// The final int column; true is then returned on every path.
			_SecondNametype = readInt();
			return true;
		}
	}
}

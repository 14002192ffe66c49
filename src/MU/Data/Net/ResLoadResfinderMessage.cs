/*
 * Returns a list of ViewFinder beans under 777101, written as a short count followed by each
 * bean's fields.
 */
using System;
namespace MU.Data.Net
{
	public class ResLoadResfinderMessage : Message
	{
		// constants
		// variables
		private System.Collections.Generic.List<ViewFinder> _list = new System.Collections.Generic.List<ViewFinder>();

		// methods
		public ResLoadResfinderMessage()
		{
		}
		
		// properties
		public System.Collections.Generic.List<ViewFinder> list{ get { return _list; } set { _list = value; } }
		
		protected override bool writing()
		{
			writeShort(list.Count);
			for (int i = 0; i < list.Count; ++i)
			{
				writeBean(list[i]);
			}
			return true;
		}
		
		/// <summary>获取协议号。</summary>
		/// <returns>协议号。</returns>
		public override int getId()
		{
			return 777101;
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
			// Reads one bean per counted entry and appends it to list; each readBean call consumes
			// one full ViewFinder, its string included.
			for (int i = readShort(); 0 < i; i--)
			{
				list.Add(readBean<ViewFinder>());
			}
			return true;
		}
	}
}

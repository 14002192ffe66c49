/*
 * Wraps exactly one ViewFinder bean under number 777102; the whole body is that bean's eleven
 * fields in ViewFinder's own order.
 */
namespace MU.Data.Net
{
	public class ResFinderInfoMessage : Message
	{
		// constants
		// variables
		private ViewFinder _viewFinder;

		// methods
		public ResFinderInfoMessage()
		{
		}
		
		// properties
		/// <summary>单个资源矿结果</summary>
		public ViewFinder viewFinder{ get { return _viewFinder; } set { _viewFinder = value; } }
		
		protected override bool writing()
		{
			writeBean(viewFinder);
			return true;
		}
		
		/// <summary>获取协议号。</summary>
		/// <returns>协议号。</returns>
		public override int getId()
		{
			return 777102;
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
			// Replaces the field with the bean readBean returns.
			viewFinder = readBean<ViewFinder>();
			return true;
		}
	}
}

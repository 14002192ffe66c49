/*
 * Request naming one item model id. writing sends it as an int and reading reads an int back into
 * modelId, so the body is exactly that one value.
 */
namespace MU.Data.Net
{
	//请求提交食材
	public class ReqSubmitFeedMessage : Message {
		//物品模板id
		private int _modelId;

		public ReqSubmitFeedMessage(){}


		public int modelId{
			set{ _modelId = value;}
			get{return _modelId;}
		}
		
		protected override bool writing()
		{
			writeInt(modelId);
			return true;
		}
		
		public override int getId()
		{
			return 730122;
		}
		public  string getQueue() {
			return null;
		}
		public  string getServer() {
			return null;
		}
		protected override bool reading()
		{
			modelId = readInt();
			return true;
		}
	}
}

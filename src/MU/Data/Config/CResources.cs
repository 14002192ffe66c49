/*
 * Wraps a one-column table of resource paths. reading() stores the path's string index, and
 * q_resources_path resolves it through GetString unless a path has been assigned.
 */
namespace MU.Data.Config {
	public class CResources: CfgBean {
		public CResources() {
		}
		public static string TableName = "q_resources";
		private int idx_q_resources_path;
		private string _q_resources_path;
		public string q_resources_path {
			set {
				_q_resources_path = value;
			}
			get {
				return _q_resources_path == null ? GetString(idx_q_resources_path) : _q_resources_path;
			}
		}
		protected override bool reading() {
			idx_q_resources_path = ReadStringIdx();
			return true;
		}
	}
}

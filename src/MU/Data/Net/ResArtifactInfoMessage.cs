/*
 * Wraps one ArtifactInfo as a nested bean, so its body is exactly ArtifactInfo's layout: level,
 * exp, extract count, remolds and setting.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
	public class ResArtifactInfoMessage : Message {
		
		
		
		private ArtifactInfo _artifactInfo;
		public ArtifactInfo artifactInfo {
			get {
				return _artifactInfo;
			}
			set {
				_artifactInfo = value;
			}
		}
		
		protected override bool writing(){
			writeBean(artifactInfo);
			return true;
		}
		
		public override int getId() {
			return 511012;
		}
		
		public string getQueue() {
			return null;
		}
		
		public string getServer() {
			return null;
		}

		protected override bool reading(){
			// reading assigns the new bean that readBean returns rather than filling an existing
			// one.
			artifactInfo = readBean<ArtifactInfo>();
			return true;
		}
		
	}
}

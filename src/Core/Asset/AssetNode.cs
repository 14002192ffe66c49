/*
 * When its game object is destroyed, the component asks AssetManager to release the asset path it
 * recorded; an empty path releases nothing.
 */
using UnityEngine;

namespace Core.Asset {
	// 资源引用类，游戏对象挂载该类之后，在对象销毁时会调用AssetManager的Release函数引导资源释放.
	public class AssetNode : BaseMonoBehaviour {
		private string m_AssetPath = string.Empty;

		public string V_AssetPath {
			set {
				m_AssetPath = value;
			}
		}

		// 释放.
		public void F_Destroy() {
			if (!string.IsNullOrEmpty(m_AssetPath)) {
				AssetManager.GetInstance().F_ReleaseAsset(m_AssetPath);
			}
		}

		void OnDestroy()
		{
			F_Destroy();
		}
	}
}

using System.Collections.Generic;
using UnityEngine;

namespace MU.UI.Base
{
	/// <summary>
	/// The off-screen model previews (RenderTexItem) shown in UITextures: each gets an id, its own
	/// root far from the scene (spaced so previews never see each other's models), and is
	/// destroyed by id when its window closes.
	/// </summary>
	public class RenderTexMgr
	{
		/// <summary>Where the first preview root stands, and the gap between preview roots.</summary>
		private static readonly Vector3 ROOT_ORIGIN = new Vector3(-2000f, -2000f, 0f);
		private const float ROOT_INTERVAL = 100f;

		private static RenderTexMgr m_Instance;

		private Dictionary<int, RenderTexItem> m_Items = new Dictionary<int, RenderTexItem>();
		private int m_NextId = 0;

		public static RenderTexMgr GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new RenderTexMgr();
			}
			return m_Instance;
		}

		/// <summary>
		/// A new preview rendering into pTexture: optional backdrop prefab, camera at the given
		/// local position and rotation. Returns its id.
		/// </summary>
		public int F_CreateRenderTex(UITexture pTexture, string pBackPath, Vector3 pCameraPos, Vector3 pCameraRot)
		{
			int id = ++m_NextId;
			GameObject root = new GameObject("RenderTex_" + id);
			root.transform.position = ROOT_ORIGIN + new Vector3(ROOT_INTERVAL * FreeSlot(), 0f, 0f);
			RenderTexItem item = root.AddComponent<RenderTexItem>();
			m_Items[id] = item;
			item.F_Init(id, pTexture, pBackPath, pCameraPos, pCameraRot);
			return id;
		}

		/// <summary>The lowest slot index no live preview root stands on.</summary>
		private int FreeSlot()
		{
			int slot = 0;
			bool taken = true;
			while (taken)
			{
				taken = false;
				foreach (RenderTexItem item in m_Items.Values)
				{
					if (item != null && Mathf.Approximately(item.transform.position.x, ROOT_ORIGIN.x + ROOT_INTERVAL * slot))
					{
						taken = true;
						slot++;
						break;
					}
				}
			}
			return slot;
		}

		/// <summary>The preview of an id (null when deleted or unknown).</summary>
		public RenderTexItem F_GetItem(int pId)
		{
			RenderTexItem item;
			return m_Items.TryGetValue(pId, out item) ? item : null;
		}

		/// <summary>Puts a model in a preview (the previous one is destroyed).</summary>
		public void F_SetLookObj(int pId, GameObject pObj, Vector3 pPos, Vector3 pRot, Vector3 pSize)
		{
			RenderTexItem item = F_GetItem(pId);
			if (item != null)
			{
				item.F_SetLookObj(pObj, pPos, pRot, pSize);
			}
		}

		/// <summary>Destroys a preview, its camera, render texture and model.</summary>
		public void F_DelRenderTex(int pId)
		{
			RenderTexItem item;
			if (!m_Items.TryGetValue(pId, out item))
			{
				return;
			}
			m_Items.Remove(pId);
			if (item != null)
			{
				item.F_Destroy();
			}
		}
	}
}

using System;
using System.Collections;
using System.Collections.Generic;
using Core.Asset;
using MU.Define;
using UnityEngine;

namespace MU.Tool
{
	/// <summary>
	/// Single textures (head icons, ring and title icons, activity pictures) shown in UITextures:
	/// one loaded Texture2D per resource path, shared and counted (TexNode). A UITexture showing
	/// one carries a TexSprite that gives its reference back when it switches texture or is
	/// destroyed; a texture nobody shows any more is dropped. Pictures from a URL are loaded with
	/// WWW and not shared.
	/// </summary>
	public class TextureAtlas
	{
		private static TextureAtlas m_Instance;

		/// <summary>Loaded textures by resource path.</summary>
		private Dictionary<string, TexNode> m_TexList = new Dictionary<string, TexNode>();

		/// <summary>The path each UITexture was last asked to show (a late load of an older one is not shown).</summary>
		private Dictionary<UITexture, string> m_Wanted = new Dictionary<UITexture, string>();

		public static TextureAtlas GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new TextureAtlas();
			}
			return m_Instance;
		}

		/// <summary>How many UITextures show the texture of a path (0 when not loaded).</summary>
		public int F_GetRef(string pPath)
		{
			TexNode node;
			return m_TexList.TryGetValue(pPath, out node) ? node.V_Ref : 0;
		}

		/// <summary>
		/// Shows the texture of a resource (style + name) in pTexture, loading it once; pCallBack
		/// runs when it is shown.
		/// </summary>
		public void F_SetTexture(UITexture pTexture, EM_ResPathStyle pStyle, string pName, Action pCallBack = null)
		{
			if (pTexture == null || string.IsNullOrEmpty(pName))
			{
				return;
			}
			string path = PathHelper.GetInstance().F_GetResPath(pStyle, pName);

			TexSprite holder = pTexture.gameObject.GetComponent<TexSprite>();
			if (holder == null)
			{
				holder = pTexture.gameObject.AddComponent<TexSprite>();
			}
			// The old texture's reference is given back before the new one is taken.
			holder.F_Destroy();
			holder.V_TexPath = path;
			m_Wanted[pTexture] = path;

			TexNode node;
			if (!m_TexList.TryGetValue(path, out node))
			{
				node = new TexNode();
				m_TexList.Add(path, node);
			}
			node.F_AddRef();

			if (node.m_Tex != null)
			{
				pTexture.mainTexture = node.m_Tex;
				if (pCallBack != null)
				{
					pCallBack();
				}
				return;
			}
			Core.Asset.AssetManager.GetInstance().F_GetAsset(path, delegate (UnityEngine.Object asset)
			{
				Texture2D tex = asset as Texture2D;
				TexNode loaded;
				// The texture may have been released (or its holder switched) while loading.
				if (tex == null || !m_TexList.TryGetValue(path, out loaded))
				{
					return;
				}
				loaded.m_Tex = tex;
				string wanted;
				if (pTexture != null && m_Wanted.TryGetValue(pTexture, out wanted) && wanted == path)
				{
					pTexture.mainTexture = tex;
				}
				if (pCallBack != null)
				{
					pCallBack();
				}
			}, typeof(Texture2D), true, false);
		}

		/// <summary>Gives back one reference to a path's texture; the last one drops it.</summary>
		public void F_ReleaseTex(string pPath)
		{
			TexNode node;
			if (string.IsNullOrEmpty(pPath) || !m_TexList.TryGetValue(pPath, out node))
			{
				return;
			}
			if (node.F_Release() <= 0)
			{
				m_TexList.Remove(pPath);
				List<UITexture> gone = new List<UITexture>();
				foreach (KeyValuePair<UITexture, string> kv in m_Wanted)
				{
					if (kv.Value == pPath)
					{
						gone.Add(kv.Key);
					}
				}
				for (int i = 0; i < gone.Count; i++)
				{
					m_Wanted.Remove(gone[i]);
				}
			}
		}

		/// <summary>Loads a picture from a URL (http or file://) into pTexture; pCallBack runs once it is shown.</summary>
		public void F_SetNewTextureByUrl(UITexture pTexture, string pUrl, Action pCallBack = null)
		{
			if (pTexture == null || string.IsNullOrEmpty(pUrl))
			{
				return;
			}
			CoroutineManager.StartCoroutine(LoadUrl(pTexture, pUrl, pCallBack));
		}

		private IEnumerator LoadUrl(UITexture pTexture, string pUrl, Action pCallBack)
		{
			WWW www = new WWW(pUrl);
			yield return www;
			if (!string.IsNullOrEmpty(www.error))
			{
				Debuger.LogWarning("TextureAtlas: cannot load " + pUrl + ": " + www.error);
				yield break;
			}
			if (pTexture != null)
			{
				pTexture.mainTexture = www.texture;
				if (pCallBack != null)
				{
					pCallBack();
				}
			}
		}
	}
}

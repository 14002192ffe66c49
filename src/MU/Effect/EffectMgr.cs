using System;
using Core.Asset;
using UnityEngine;

namespace MU.Effect
{
	/// <summary>
	/// Plays effects: a UI effect copied under a widget, or an effect prefab loaded by path and
	/// put in the world or under an entity's transform; each one is removed after its life time.
	/// </summary>
	public class EffectMgr
	{
		private static EffectMgr m_Instance;

		public static EffectMgr GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new EffectMgr();
			}
			return m_Instance;
		}

		/// <summary>
		/// Shows a copy of pEffect under pParent for pLifeTime seconds; pCallBack gets the copy.
		/// </summary>
		public GameObject F_PlayUIEffect(GameObject pParent, GameObject pEffect, float pLifeTime, Action<UnityEngine.Object> pCallBack)
		{
			if (pEffect == null)
			{
				return null;
			}
			GameObject eff = UnityEngine.Object.Instantiate(pEffect);
			if (pParent != null)
			{
				eff.transform.parent = pParent.transform;
				eff.layer = pParent.layer;
			}
			eff.transform.localPosition = pEffect.transform.localPosition;
			eff.transform.localScale = pEffect.transform.localScale;
			eff.SetActive(true);
			if (pLifeTime > 0f)
			{
				UnityEngine.Object.Destroy(eff, pLifeTime);
			}
			if (pCallBack != null)
			{
				pCallBack(eff);
			}
			return eff;
		}

		/// <summary>
		/// Loads the effect at pPath and puts it in the world at pPos, turned by pEuler, on layer
		/// pLayer; it goes after pLifeTime seconds unless pAutoDestroy is false.
		/// </summary>
		public void F_ShowEffectToWord(int pLayer, Vector3 pPos, Vector3 pEuler, string pPath, float pLifeTime = 2f, bool pAutoDestroy = true, bool pAsync = true, Action<UnityEngine.Object> pCallBack = null, bool pIgnoreHide = false, bool pIsUser = false, int pShape = 0)
		{
			if (string.IsNullOrEmpty(pPath))
			{
				return;
			}
			AssetManager.GetInstance().F_GetAsset(pPath, delegate (UnityEngine.Object pObj)
			{
				GameObject eff = pObj as GameObject;
				if (eff == null)
				{
					return;
				}
				SetLayer(eff, pLayer);
				eff.transform.position = pPos;
				eff.transform.eulerAngles = pEuler;
				if (pAutoDestroy && pLifeTime > 0f)
				{
					UnityEngine.Object.Destroy(eff, pLifeTime);
				}
				if (pCallBack != null)
				{
					pCallBack(eff);
				}
			}, pAsync);
		}

		/// <summary>
		/// Loads the effect at pPath under pParent (an entity's transform or attach point); it goes
		/// after pLifeTime seconds unless pAutoDestroy is false.
		/// </summary>
		public void F_ShowEffectToView(Transform pParent, string pPath, float pLifeTime, bool pIgnoreHide = false, bool pAutoDestroy = true, Action<UnityEngine.Object> pCallBack = null, long pOwnerId = 0L, bool pIsUser = false, bool pFollowRotation = false, int pShape = 0)
		{
			if (pParent == null || string.IsNullOrEmpty(pPath))
			{
				return;
			}
			AssetManager.GetInstance().F_GetAsset(pPath, delegate (UnityEngine.Object pObj)
			{
				GameObject eff = pObj as GameObject;
				if (eff == null)
				{
					return;
				}
				if (pParent == null)
				{
					UnityEngine.Object.Destroy(eff);
					return;
				}
				eff.transform.parent = pParent;
				eff.transform.localPosition = Vector3.zero;
				eff.transform.localEulerAngles = Vector3.zero;
				eff.transform.localScale = Vector3.one;
				SetLayer(eff, pParent.gameObject.layer);
				if (pAutoDestroy && pLifeTime > 0f)
				{
					UnityEngine.Object.Destroy(eff, pLifeTime);
				}
				if (pCallBack != null)
				{
					pCallBack(eff);
				}
			}, true);
		}

		private static void SetLayer(GameObject pObj, int pLayer)
		{
			Transform[] all = pObj.GetComponentsInChildren<Transform>(true);
			for (int i = 0; i < all.Length; i++)
			{
				all[i].gameObject.layer = pLayer;
			}
		}
	}
}

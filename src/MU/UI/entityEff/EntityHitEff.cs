using Core.Asset;
using Core.Timer;
using MU.Define;
using MU.Scence.Battle.EntityView;
using MU.Tool;
using UnityEngine;

namespace MU.UI.entityEff
{
	/// <summary>
	/// The numbers that float up over an entity when it is hit (or, at the worship statues, when
	/// flowers add to and bombs take from its worship value): a number prefab per result type
	/// (World/HitNum/hit_&lt;type&gt;, its UILabel shows the signed number) placed over the entity,
	/// rising and then removed.
	/// </summary>
	public class EntityHitEff
	{
		/// <summary>
		/// Seconds a number stays; it rises V_RISE world units meanwhile.
		/// </summary>
		public const float V_LIFE_TIME = 1.2f;
		public const float V_RISE = 1f;

		/// <summary>
		/// Height over the entity's feet where the number starts.
		/// </summary>
		public const float V_HEAD_HEIGHT = 2.5f;

		private static EntityHitEff m_Instance;

		public static EntityHitEff GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new EntityHitEff();
			}
			return m_Instance;
		}

		/// <summary>
		/// Shows pNum over pView after pDelay seconds, moved by pOffset; worship_minus shows it
		/// negative.
		/// </summary>
		public void F_ShowFightHitInfo(EntityView pView, int pNum, EM_HitResType pType, Vector3 pOffset, float pDelay)
		{
			if (pView == null)
			{
				return;
			}
			if (pDelay > 0f)
			{
				TimerHeap.AddTimer((uint)(pDelay * 1000f), 0, () => Show(pView, pNum, pType, pOffset));
			}
			else
			{
				Show(pView, pNum, pType, pOffset);
			}
		}

		private void Show(EntityView pView, int pNum, EM_HitResType pType, Vector3 pOffset)
		{
			if (pView == null)
			{
				return;
			}
			Vector3 start = pView.transform.position + Vector3.up * V_HEAD_HEIGHT + pOffset;
			string text = (pType == EM_HitResType.worship_minus ? "-" : "+") + Mathf.Abs(pNum);
			string path = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.WordEffect, "HitNum/hit_" + pType);
			AssetManager.GetInstance().F_GetAsset(path, delegate (Object pObj)
			{
				GameObject go = pObj as GameObject;
				if (go == null)
				{
					return;
				}
				go.transform.position = start;
				UILabel label = go.GetComponentInChildren<UILabel>();
				if (label != null)
				{
					label.text = text;
				}
				TweenPosition.Begin(go, V_LIFE_TIME, go.transform.localPosition + Vector3.up * V_RISE);
				Object.Destroy(go, V_LIFE_TIME);
			});
		}
	}
}

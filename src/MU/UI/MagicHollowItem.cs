/*
 * Shows one island's lock, selected or destroy effect and its bobbing tween. Each effect prefab is
 * loaded through AssetManager the first time that state is set true. The last requested value is
 * stored, so a load that finishes later applies the current state. Once an effect exists, turning
 * it on switches the other two off.
 */
using System;
using Core.Asset;
using MU.Define;
using MU.Tool;
using UnityEngine;

namespace MU.UI
{
	public class MagicHollowItem : BaseMonoBehaviour
	{
		
		[SerializeField] private UnityEngine.Transform mainTrans;
		[SerializeField] private UnityEngine.GameObject roadObj;
		[SerializeField] private UnityEngine.Transform lockEffPoint;
		[SerializeField] private UnityEngine.Transform selectedEffPoint;
		[SerializeField] private UnityEngine.Transform destroyEffPoint;
		
		[SerializeField]
		private TweenPosition m_Tween;
		
		private UnityEngine.GameObject m_LockEff;
		private UnityEngine.GameObject m_SelectedEff;
		private UnityEngine.GameObject m_DestroyEff;
		private UnityEngine.Camera m_Camera;

		/// <summary>
		/// 是否正在加载特效
		/// </summary>
		private bool isLoadLock = false;
		/// <summary>
		/// Latest requested lock state, read by the load callback so a change made while loading
		/// still wins.
		/// </summary>
		private bool nowLockValue = false;

		private bool isLoadSelected = false;
		private bool nowSelectedValue = false;

		private bool isLoadDestroy = false;
		private bool nowDestroyValue = false;
		public void F_ShowRoadEff(bool v)
		{
			if (roadObj != null)
			{
				roadObj.SetActive(v);
			}
		}

		/// <summary>
		/// True restarts the position tween from its start; false rewinds it and disables it so the
		/// island rests at the beginning pose.
		/// </summary>
		public void F_DoTween(bool v)
		{
			if (v)
			{
				m_Tween.ResetToBeginning();
				m_Tween.PlayForward();
			}
			else
			{
				m_Tween.ResetToBeginning();
				m_Tween.enabled = false;
			}
		}
		
		public void F_SetCamera(Camera c)
		{
			m_Camera = c;
		}
		/// <summary>
		/// isLoadLock is never cleared, so the effect is requested once; the callback parents it
		/// under lockEffPoint with a zero local offset.
		/// </summary>
		public void F_SetLock(bool v)
		{
			nowLockValue = v;
			if(v && m_LockEff == null && !isLoadLock)
			{
				isLoadLock = true;
				AssetManager.GetInstance().F_GetAsset(PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.Common, "tx_skycity_lock"),
					(UnityEngine.Object obj) =>
					{
						m_LockEff = obj as GameObject;
						m_LockEff.transform.parent = lockEffPoint;
						m_LockEff.transform.localPosition = Vector3.zero;
						m_LockEff.transform.localEulerAngles = Vector3.zero;
						m_LockEff.transform.localScale = Vector3.one;
						m_LockEff.SetActive(nowLockValue);
					}
					, true, true);
			}

			if (m_LockEff != null)
			{
				m_LockEff.SetActive(v);
				if(v)
				{
					// Turning lock on switches the other two effects off; those calls pass false,
					// so they never call back into this method.
					F_SetSeleted(false);
					F_SetDestroy(false);
				}
			}
		}

		public void F_SetSeleted(bool v)
		{
			nowSelectedValue = v;
			if(v && m_SelectedEff==null && !isLoadSelected)
			{
				isLoadSelected = true;
				AssetManager.GetInstance().F_GetAsset(PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.Common, "tx_skycity_selected"),
												(UnityEngine.Object obj) =>
												{
													m_SelectedEff = obj as GameObject;
													m_SelectedEff.transform.parent = selectedEffPoint;
													m_SelectedEff.transform.localPosition = Vector3.zero;
													m_SelectedEff.transform.localEulerAngles = Vector3.zero;
													m_SelectedEff.transform.localScale = Vector3.one;
													m_SelectedEff.SetActive(nowSelectedValue);
												}
												, true, true);

			}
			// Before the load completes, nothing is shown here; the callback later applies
			// nowSelectedValue.
			if (m_SelectedEff != null)
			{
				m_SelectedEff.SetActive(v);
				if(v)
				{
					F_SetLock(false);
					F_SetDestroy(false);
				}
			}
		}
		public void F_SetDestroy(bool v)
		{
			nowDestroyValue = v;
			if(v && m_DestroyEff == null && !isLoadDestroy)
			{
				isLoadDestroy = true;
				AssetManager.GetInstance().F_GetAsset(PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.Common, "tx_skycity_occupy"),
					(UnityEngine.Object obj) =>
					{
						m_DestroyEff = obj as GameObject;
						m_DestroyEff.transform.parent = destroyEffPoint;
						m_DestroyEff.transform.localPosition = Vector3.zero;
						m_DestroyEff.transform.localEulerAngles = Vector3.zero;
						m_DestroyEff.transform.localScale = Vector3.one;
						m_DestroyEff.SetActive(nowDestroyValue);
					}
					, true, true);
			}

			// Same pattern as lock and selected, using the effect named for occupying and parented
			// under destroyEffPoint.
			if (m_DestroyEff != null)
			{
				m_DestroyEff.SetActive(v);
				if(v)
				{
					F_SetSeleted(false);
					F_SetLock(false);
				}
			}
		}
	}
}

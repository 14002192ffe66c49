/*
 * Represents one selectable job entry. SetData stores the job id and name, marks the current job
 * and resets the entry to unselected. OnClick forwards the id, the label text and this GameObject
 * to the callback set through SetClickCallBack. BeSelected swaps the face sprite by base job
 * family and enlarges the face while selected.
 */
using System;
using static Core.MVC.Notifier;
using Core.Panel;
using MU.Common;
using MU.Define;
using UnityEngine;

namespace MU.UI.JobChange
{
	internal class ItemJobChoose : BaseMonoBehaviour
	{
		[SerializeField]
		private UISprite m_SpFace;
		[SerializeField]
		private UILabel m_LblJobName;
		[SerializeField]
		private UILabel m_LblCurJob;
		private int m_JobId;
		private Action<int, string, GameObject> m_ClickCallBack;
		public void SetData(int jid, string name, bool isCurJob)
		{
			this.m_JobId = jid;
			this.m_LblJobName.text = name;
			if (isCurJob)
			{
				// The current job's face is tinted opaque black. This only sets the color and
				// never restores it.
				this.m_SpFace.color = new Color(0f, 0f, 0f, 1f);
			}
			this.m_LblCurJob.gameObject.SetActive(isCurJob);
			// This must follow the m_JobId assignment, because the sprite choice depends on the
			// job id.
			this.BeSelected(false);
		}
		public void SetClickCallBack(Action<int, string, GameObject> callback)
		{
			this.m_ClickCallBack = callback;
		}
		public void OnClick()
		{
			if (this.m_ClickCallBack != null)
			{
				// The name passed on is read back from the label, so it matches what SetData
				// displayed.
				this.m_ClickCallBack(this.m_JobId, this.m_LblJobName.text, base.gameObject);
			}
		}
		public void BeSelected(bool sel)
		{
			this.m_SpFace.spriteName = this.GetFaceSpriteNameByJobID(this.m_JobId, sel);
			if (sel)
			{
				// A selected face is scaled to 1.3 times its size, and deselecting restores unit
				// scale.
				this.m_SpFace.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			}
			else
			{
				this.m_SpFace.transform.localScale = Vector3.one;
			}
		}
		private string GetFaceSpriteNameByJobID(int jid, bool selected)
		{
			// The sprite depends only on the base job family from UtilJob. Any family not listed
			// here gives an empty sprite name.
			EM_JobSystemType eM_JobSystemType = UtilJob.F_GetBaseJob(jid);
			switch (eM_JobSystemType)
			{
			case EM_JobSystemType.WarriorSystem:
				return selected ? "zyzh_0005" : "zyzh_0006";
			case EM_JobSystemType.MagicianSystem:
				return selected ? "zyzh_0009" : "zyzh_0010";
			case EM_JobSystemType.BowmenSystem:
				return selected ? "zyzh_0007" : "zyzh_0008";
			case EM_JobSystemType.EragonSystem:
				return selected ? "zyzh_0012" : "zyzh_0013";
			default:
				return string.Empty;
			}
		}
	}
}

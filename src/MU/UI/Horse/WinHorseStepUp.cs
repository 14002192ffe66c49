/*
 * Shows a horse model rendered onto a UI texture. F_SetShowHorse sets the name label and loads the
 * model asset by horse_id. The callback replaces the previous clone and poses the new one. On the
 * first load a camera slot is allocated with F_ShowNextTexture, and later loads reuse that slot
 * via F_ShowCurTexture. OnDestroy releases the camera slot and destroys the clone.
 */
using System;
using Core.Asset;
using static Core.MVC.Notifier;
using Core.Panel;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Tool;
using UnityEngine;

namespace MU.UI.Horse
{
	public class WinHorseStepUp : BaseWindow
	{
		[SerializeField]
		private UILabel m_horseName;
		[SerializeField]
		private UITexture m_horseTexture;
		private ShotByPerWithHorseCameraData cameraData;
		private GameObject m_cloneObj;
		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinHorseStepUp;
		}
		protected override void Start()
		{
			base.Start();
		}
		protected override void OnDestroy()
		{
			// The camera slot is released before the model it renders is destroyed.
			ShotByPerWithHorse.GetInstance().F_RemoveCamera(this.cameraData.index);
			if (null != this.m_cloneObj)
			{
				UnityEngine.Object.Destroy(this.m_cloneObj);
			}
			base.OnDestroy();
		}
		public override void F_OnCloseToDo()
		{
			base.F_OnCloseToDo();
		}
		public override bool F_CheckCanOpen()
		{
			return true;
		}
		public void F_SetShowHorse(CHorse pHorse)
		{
			this.m_horseName.text = pHorse.q_name;
			string resPathId = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.RoleHorse, pHorse.horse_id);
			AssetManager.GetInstance().F_GetAsset(resPathId, delegate(UnityEngine.Object obj)
			{
				// The old clone is destroyed only when the asset callback hands back a different
				// object, so reloading the same object keeps it alive.
				if (null != this.m_cloneObj && this.m_cloneObj != obj)
				{
					UnityEngine.Object.Destroy(this.m_cloneObj);
				}
				this.m_cloneObj = (obj as GameObject);
				this.m_cloneObj.name = pHorse.horse_id;
				this.m_cloneObj.transform.localPosition = Vector3.zero;
				// Turning the model -50 degrees about Y shows the horse at an angle rather than
				// side-on.
				this.m_cloneObj.transform.localRotation = Quaternion.Euler(new Vector3(0f, -50f, 0f));
				this.m_cloneObj.transform.localScale = Vector3.one;
				// A null cameraObject means no render slot has been taken yet. This branch runs
				// once, and later calls reuse the stored cameraData.
				if (null == this.cameraData.cameraObject)
				{
					this.cameraData = ShotByPerWithHorse.GetInstance().F_ShowNextTexture(this.m_horseTexture, this.m_cloneObj);
				}
				else
				{
					ShotByPerWithHorse.GetInstance().F_ShowCurTexture(this.cameraData, this.m_horseTexture, this.m_cloneObj);
				}
			}, true, true, false, false, false, false);
		}
	}
}

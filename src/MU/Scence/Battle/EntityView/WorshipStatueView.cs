/*
 * Shows one worship statue in the scene as a fight entity that never dies; its model is a
 * WorshipStatueModel read through m_Entity. Once the avatar asset has loaded, the statue is placed
 * at the model's position and ground height. It is rotated either from its NPC config or from the
 * map setting for owned statues, and then gets a head UI and a rank effect. StatueChange events
 * show or hide a worship effect, and selection updates the list view's CurSelected and the main
 * UI's worship button.
 */
using System;
using System.Collections.Generic;
using Core.Asset;
using static Core.MVC.Notifier;
using Core.Panel;
using MU.Common;
using MU.Define;
using MU.Entity;
using MU.Entity.Motor;
using MU.Manager;
using MU.Tool;
using MU.UI;
using MU.UI.HeadUI;
using UnityEngine;

namespace MU.Scence.Battle.EntityView
{
	public class WorshipStatueView : EntityFightView
	{
		protected GameObject m_RankEffObj;

		protected GameObject m_WorshipEffObj;

		/// <summary>
		/// Null if m_HeadUI isn't a StatueHeadUI.
		/// </summary>
		protected StatueHeadUI V_HeadUI
		{
			get
			{
				return m_HeadUI as StatueHeadUI;
			}
		}

		public WorshipStatueModel V_StatueModel
		{
			get
			{
				return m_Entity as WorshipStatueModel;
			}
		}

		private MainUIView Mainui
		{
			get
			{
				return UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
			}
		}

		protected string m_RankEffPath
		{
			get
			{
				return V_StatueModel.V_RankEffPath;
			}
		}

		protected string m_WorshipEffPath
		{
			get
			{
				return V_StatueModel.V_WorshipEffPath;
			}
		}

		protected override void InitListenEvent()
		{
			base.InitListenEvent();
			// Binds to this statue's own model, so m_Entity must already be set; the list view
			// sets it before F_InitViewInfo.
			Init(m_Entity);
			BindModel(EM_ActivityEvent.ChanegDeclaration, OnDeclarationChange);
			BindModel(EM_BattleEventType.StatueChange, ShowWorshipEff);
		}

		private void OnDeclarationChange(params object[] args)
		{
			if (V_HeadUI != null)
			{
				V_HeadUI.F_Refresh();
			}
		}

		protected override void InitMapEntityViewFinsh(UnityEngine.Object pObj)
		{
			// Unity's overloaded == makes this true once the view has been destroyed before
			// loading finished; the loaded object is then destroyed so it isn't left in the scene.
			if (this == null)
			{
				UnityEngine.Object.Destroy(pObj);
				return;
			}
			m_Avatar = pObj as GameObject;
			m_Avatar.transform.parent = base.transform;
			m_Avatar.transform.localPosition = Vector3.zero;
			m_Avatar.transform.localEulerAngles = Vector3.zero;
			m_Avatar.transform.localScale = Vector3.one;
			// Position comes from the model, then CollisionMotor adjusts the height of this
			// transform before the attach points are read.
			base.transform.localPosition = V_StatueModel.V_Pos;
			m_Avatar.tag = TagDefine.V_TagDefine[EM_Tag.Tag_Npc];
			CollisionMotor.F_UpdateHeight(base.transform);
			InitGameObjAttachPoint(m_Avatar.transform);
			F_InitAvatarRender();
			if (V_StatueModel != null)
			{
				// Unowned statues use the NPC config's xyz rotation; owned ones use only a y
				// rotation, looked up by the current map and the statue's V_Idx.
				if (!V_StatueModel.F_IsBelong())
				{
					base.transform.localRotation = Quaternion.Euler(new Vector3(V_StatueModel.m_NpcConfig.q_direction_x, V_StatueModel.m_NpcConfig.q_direction_y, V_StatueModel.m_NpcConfig.q_direction_z));
				}
				else
				{
					float belongStatueRotation = DBMgr.GetInstance().V_MapConfigDB.F_GetBelongStatueRotation(SceneMgr.GetInstance().V_CurrentMapId, V_StatueModel.V_Idx);
					base.transform.localRotation = Quaternion.Euler(new Vector3(0f, belongStatueRotation, 0f));
				}
			}
			CheckAndAddRigidbody();
			ShowHeadUI(true);
			ShowRankEff();
		}

		protected override void InitUIEntityViewFinsh(UnityEngine.Object pObj)
		{
		}

		protected override void InitViewScript()
		{
		}

		protected override void SetSelectResPath()
		{
			m_SelectEffResPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.WordEffect, "public/tx_xuanzhong_lead");
		}

		public override void F_Selected()
		{
			base.F_Selected();
			if (Mainui != null)
			{
				Mainui.F_UpdateWorshipBtnState(true);
			}
			// Keeps the list view's CurSelected pointing at the last selected statue.
			BattleMgr.GetInstance().V_AllViewMgr.V_WorshipStatueListView.CurSelected = this;
		}

		public override void F_ClearSelected()
		{
			// Returns early when the statue has been destroyed, for example after RemoveStatue.
			if (!this || base.gameObject == null)
			{
				return;
			}
			base.F_ClearSelected();
		}

		protected override void InitGameObjAttachPoint(Transform pGameObj)
		{
			base.InitGameObjAttachPoint(pGameObj);
			// Also collects child points named after every EM_NpcEffectPointType value.
			List<string> list = new List<string>(Enum.GetNames(typeof(EM_NpcEffectPointType)));
			GetTransformChildPoint(pGameObj, ref list, false);
		}

		protected override void CreateHeadUI()
		{
			HeadUIPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.WordEffect, "HeadUI/headui_statue");
			base.CreateHeadUI();
		}

		private void ShowHeadUI(bool v)
		{
			// Reactivates an existing head UI, or creates one from the statue prefab path.
			if (m_HeadUI != null)
			{
				m_HeadUI.gameObject.SetActive(true);
			}
			else
			{
				CreateHeadUI();
			}
		}

		private void ShowRankEff()
		{
			// Loads the effect at most once; it is skipped when the effect already exists or the
			// model gives no path.
			if (!(m_RankEffObj == null) || string.IsNullOrEmpty(m_RankEffPath))
			{
				return;
			}
			AssetManager.GetInstance().F_GetAssetAndCheckPool(m_RankEffPath, delegate(UnityEngine.Object EffObj)
			{
				// If the view was destroyed while loading, the effect is checked back into the
				// pool under its path.
				if (null == this)
				{
					EntityPool.GetInstance().CheckIn(EffObj as GameObject, m_RankEffPath, false);
				}
				else
				{
					m_RankEffObj = EffObj as GameObject;
					m_RankEffObj.name = "RankEff";
					m_RankEffObj.transform.parent = base.transform;
					m_RankEffObj.transform.localPosition = new Vector3(0f, 0f, 0f);
					m_RankEffObj.transform.localEulerAngles = Vector3.zero;
					NGUITools.SetActiveChildren(m_RankEffObj, true);
				}
			}, true);
		}

		private void ShowWorshipEff(params object[] args)
		{
			bool isStatueActive = (bool)args[0];
			// The effect is shown only when the event says active and the worship activity is
			// open. Otherwise any existing effect is hidden, not destroyed, and reused next time.
			if (isStatueActive && ActivityMgr.GetInstance().V_Model.V_IsWorshipOpen)
			{
				if (m_WorshipEffObj != null)
				{
					m_WorshipEffObj.SetActive(true);
				}
				else if (!string.IsNullOrEmpty(m_WorshipEffPath))
				{
					AssetManager.GetInstance().F_GetAssetAndCheckPool(m_WorshipEffPath, delegate(UnityEngine.Object EffObj)
					{
						if (null == this)
						{
							EntityPool.GetInstance().CheckIn(EffObj as GameObject, m_WorshipEffPath, false);
						}
						else
						{
							m_WorshipEffObj = EffObj as GameObject;
							m_WorshipEffObj.name = "WorshipEff";
							// Parented to the equ_shadow attach point when present, else to the
							// statue root.
							Transform transform = F_GetAttachTransform(EM_EffectPointType.equ_shadow);
							if (transform != null)
							{
								m_WorshipEffObj.transform.parent = transform;
							}
							else
							{
								m_WorshipEffObj.transform.parent = base.transform;
							}
							m_WorshipEffObj.transform.localPosition = new Vector3(0f, 0f, 0f);
							m_WorshipEffObj.transform.localEulerAngles = Vector3.zero;
							NGUITools.SetActiveChildren(m_WorshipEffObj, true);
						}
					}, true);
				}
			}
			else if (m_WorshipEffObj != null)
			{
				m_WorshipEffObj.SetActive(false);
			}
		}

		/// <summary>
		/// Statues never die, and the death, birth and equipment hooks below do nothing.
		/// </summary>
		public override bool F_IsDead()
		{
			return false;
		}

		public override void F_StartToDead()
		{
		}

		protected override void InitAllEquip()
		{
		}

		protected override void InitAllUIEquip()
		{
		}

		protected override void OnBronToDo()
		{
		}

		protected override void OnDeadToDo()
		{
		}
	}
}

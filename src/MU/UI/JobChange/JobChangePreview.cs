/*
 * Shows a 3D preview of a job-change model on a UI texture, using a render-texture slot created in
 * Awake. CreateModel builds or reuses a PlayerView for a config entry, gives it a new Player with
 * the entry's job, name and equipment, and sizes the model and texture. Update polls each frame
 * until the avatar has loaded, then starts its idle animation and, when wings are worn, the wings'
 * too. OnDestroy releases cached objects and the slot.
 */
using Core.MVC;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Entity;
using MU.Property;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using MU.UI.Base;
using System.Collections.Generic;
using UnityEngine;

namespace MU.UI.JobChange
{
	public class JobChangePreview : BaseMonoBehaviour
	{
		[SerializeField]
		private UITexture m_showTexture;

		private GameObject m_cloneObj;

		private CameraData m_cameraData;

		private PlayerView m_UserView;

		private bool m_bObjLoad;

		/// <summary>
		/// Config id on display; calling CreateModel again with this id does nothing while a model
		/// exists.
		/// </summary>
		private int m_showingId;

		/// <summary>
		/// False only while a wing idle animation is still waiting to start.
		/// </summary>
		private bool m_bWingLoad = true;

		private Dictionary<int, GameObject> m_CacheObjDic = new Dictionary<int, GameObject>();

		/// <summary>
		/// Render-texture slot, -1 until Awake creates one; OnDestroy frees it only when it was
		/// set.
		/// </summary>
		private int m_iTexIndex = -1;

		protected override void Awake()
		{
			m_iTexIndex = RenderTexMgr.GetInstance().F_CreateRenderTex(m_showTexture, string.Empty, new Vector3(0f, 0f, -1f), new Vector3(0f, 0f, 0f));
		}

		public void CreateModel(CConvertModel m_NextChangeShow)
		{
			if (m_cloneObj != null)
			{
				// A new id clears the references and load flags, so Update waits for the new
				// avatar before animating it.
				if (m_NextChangeShow.q_id != m_showingId)
				{
					m_cloneObj = null;
					m_bObjLoad = false;
					m_bWingLoad = true;
					m_UserView = null;
				}
				else
				{
					return;
				}
			}
			m_showingId = m_NextChangeShow.q_id;
			if (m_CacheObjDic.ContainsKey(m_NextChangeShow.q_id))
			{
				m_cloneObj = m_CacheObjDic[m_NextChangeShow.q_id];
				m_UserView = m_cloneObj.GetComponent<PlayerView>();
				m_cloneObj.SetActive(true);
			}
			else
			{
				m_cloneObj = new GameObject("cloneAvatar");
				m_UserView = m_cloneObj.AddComponent<PlayerView>();
				RenderTexMgr.GetInstance().F_SetLookObj(m_iTexIndex, m_cloneObj, new Vector3(0f, 0f, 0f), new Vector3(0f, 180f, 0f), new Vector3(1f, 1f, 1f));
			}
			if (m_UserView != null)
			{
				Player player = new Player();
				player.V_ID = 0L;
				player.V_Type = EM_EntityType.Player;
				player.V_Name = string.Empty;
				player.V_GuildName = null;
				Player fightEntity = player;
				PropertyParse.ParseProperty(new PlayerInfo
				{
					job = m_NextChangeShow.q_id,
					level = 100,
					name = m_NextChangeShow.q_name,
					hp = 1L
				}, fightEntity);
				// An id of 0 leaves that slot empty.
				if (m_NextChangeShow.q_weapon != 0)
				{
					fightEntity.F_AddEquip(EM_EquWearType.MainHand, m_NextChangeShow.q_weapon, 0);
				}
				if (m_NextChangeShow.q_deputy_weapon != 0)
				{
					fightEntity.F_AddEquip(EM_EquWearType.SecondHand, m_NextChangeShow.q_deputy_weapon, 0);
				}
				if (m_NextChangeShow.q_equip != 0)
				{
					fightEntity.F_AddEquip(EM_EquWearType.Armor, m_NextChangeShow.q_equip, 0);
				}
				if (m_NextChangeShow.q_wings != 0)
				{
					fightEntity.F_AddEquip(EM_EquWearType.Wing, m_NextChangeShow.q_wings, 0);
				}
				m_UserView.F_OnlyInitView(fightEntity);
			}
			// Layout follows whether the player's own user model wears wings, not the preview.
			// With wings the model scales to 0.5, the texture becomes 650x650 and the model drops
			// by 0.5. Without wings it is 0.65, 600x600 and 0.6.
			CEquipItem cEquipItem = BattleMgr.GetInstance().V_UserModel.F_GetEquipInfoByType(EM_EquWearType.Wing);
			if (cEquipItem != null)
			{
				m_cloneObj.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
				m_showTexture.width = 650;
				m_showTexture.height = 650;
				m_cloneObj.transform.position += new Vector3(0f, -0.5f, 0f);
			}
			else
			{
				m_cloneObj.transform.localScale = new Vector3(0.65f, 0.65f, 0.65f);
				m_showTexture.width = 600;
				m_showTexture.height = 600;
				m_cloneObj.transform.position += new Vector3(0f, -0.6f, 0f);
			}
		}

		public void SetAutoRotate(float time, float delta, AnimationCurve curve, EventDelegate.Callback cb)
		{
			if (m_cloneObj != null)
			{
				// Turns from the current local angles to those angles plus delta about Y. For
				// example, delta 360 with time 2 gives one full turn over two seconds on the given
				// curve, then calls cb.
				TweenRotation tweenRotation = TweenRotation.Begin(m_cloneObj, time, Quaternion.AngleAxis(delta, new Vector3(0f, 1f, 0f)));
				tweenRotation.from = m_cloneObj.transform.localEulerAngles;
				tweenRotation.to = m_cloneObj.transform.localEulerAngles + new Vector3(0f, delta, 0f);
				tweenRotation.animationCurve = curve;
				tweenRotation.SetOnFinished(cb);
			}
		}

		public void SetTouchRotate(bool enble)
		{
			if (m_showTexture != null)
			{
				TouchRotate component = m_showTexture.GetComponent<TouchRotate>();
				if (component != null)
				{
					component.enabled = enble;
				}
			}
		}

		private void Update()
		{
			// Runs once per model, because m_bObjLoad stays true until CreateModel switches ids.
			if (!m_bObjLoad && m_UserView != null && m_UserView.F_GetLoadAniFinish() && m_UserView.F_GetEntityAvatar() != null)
			{
				Animator component = m_UserView.F_GetEntityAvatar().GetComponent<Animator>();
				component.Play("establish_idle1");
				CEquipItem cEquipItem = m_UserView.F_GetPlayerModel().F_GetEquipInfoByType(EM_EquWearType.Wing);
				if (cEquipItem != null)
				{
					m_bWingLoad = false;
				}
				else
				{
					m_bWingLoad = true;
				}
				m_bObjLoad = true;
			}
			// Wings can finish loading after the body, so this check repeats each frame until the
			// wing transform exists.
			if (!m_bWingLoad && m_UserView != null)
			{
				Transform transform = m_UserView.F_GetWeaponObj(EM_EquWearType.Wing);
				if (transform != null)
				{
					Animator wingAnimator = transform.GetComponent<Animator>();
					wingAnimator.Play("establish_idle1");
					m_bWingLoad = true;
				}
			}
		}

		private void OnDestroy()
		{
			foreach (GameObject value in m_CacheObjDic.Values)
			{
				Object.Destroy(value);
			}
			m_CacheObjDic.Clear();
			if (m_iTexIndex != -1)
			{
				RenderTexMgr.GetInstance().F_DelRenderTex(m_iTexIndex);
			}
		}
	}
}

using System;
using System.Collections.Generic;
using Core.Asset;
using MU.Define;
using MU.Entity;
using MU.Property;
using MU.Tool;
using UnityEngine;

namespace MU.Scence.Battle.EntityView
{
	/// <summary>
	/// A player's view: the body model plus one model per visible equipment slot (weapons and
	/// wing), the suit and gem effects, and the horse it rides.
	/// </summary>
	public class PlayerView : EntityFightView
	{
		/// <summary>
		/// Slots whose item shows its own model on the body.
		/// </summary>
		public static readonly EM_EquWearType[] SHOW_EQUIP_SLOTS = { EM_EquWearType.MainHand, EM_EquWearType.SecondHand, EM_EquWearType.Wing };

		/// <summary>
		/// Set by the role-creation window: the birth clips there play their special effects.
		/// </summary>
		public bool V_IsCreateRole;

		/// <summary>
		/// Run once the body model is in (the role-select window adds its idle actions to it).
		/// </summary>
		public Action v_selRoleAction;

		protected Dictionary<EM_EquWearType, GameObject> m_EquipObjs = new Dictionary<EM_EquWearType, GameObject>();
		protected Dictionary<EM_EquWearType, int> m_EquQuality = new Dictionary<EM_EquWearType, int>();
		protected Dictionary<int, int> m_GemEffects = new Dictionary<int, int>();
		protected List<int> m_SuitEffIds = new List<int>();
		protected GameObject m_HorseObj;
		private bool m_LoadAniFinish;

		public Player F_GetPlayerModel()
		{
			return m_Entity as Player;
		}

		/// <summary>
		/// True once the body model has loaded and stands in its first clip.
		/// </summary>
		public bool F_GetLoadAniFinish()
		{
			return m_LoadAniFinish;
		}

		protected override void InitListenEvent()
		{
			base.InitListenEvent();
			BindModel(EM_PlayerEvent.EquInfoChange, OnEquInfoChange);
		}

		private void OnEquInfoChange(params object[] pArgs)
		{
			if (m_Avatar != null)
			{
				InitAllEquip();
			}
		}

		protected override void InitMapEntityViewFinsh(UnityEngine.Object pObj)
		{
			base.InitMapEntityViewFinsh(pObj);
			if (m_Avatar == null)
			{
				return;
			}
			m_LoadAniFinish = true;
			InitAllEquip();
			if (v_selRoleAction != null)
			{
				Action act = v_selRoleAction;
				v_selRoleAction = null;
				act();
			}
		}

		/// <summary>
		/// Loads the model of each visible slot's item onto the body (replacing an earlier one);
		/// an emptied slot loses its model.
		/// </summary>
		protected override void InitAllEquip()
		{
			Player player = F_GetPlayerModel();
			if (player == null || m_Avatar == null)
			{
				return;
			}
			for (int i = 0; i < SHOW_EQUIP_SLOTS.Length; i++)
			{
				EM_EquWearType slot = SHOW_EQUIP_SLOTS[i];
				string res = F_GetEquipResource(player, slot);
				GameObject old;
				if (m_EquipObjs.TryGetValue(slot, out old))
				{
					if (old != null && old.name == res)
					{
						continue;
					}
					if (old != null)
					{
						Destroy(old);
					}
					m_EquipObjs.Remove(slot);
				}
				if (!string.IsNullOrEmpty(res))
				{
					LoadEquip(slot, res);
				}
			}
		}

		protected override void InitAllUIEquip()
		{
			InitAllEquip();
		}

		private static string F_GetEquipResource(Player pPlayer, EM_EquWearType pSlot)
		{
			string disguise = pPlayer.F_GetDisguisingResource(pSlot);
			if (!string.IsNullOrEmpty(disguise))
			{
				return disguise;
			}
			CEquipItem item = pPlayer.F_GetEquipInfoByType(pSlot);
			if (item == null || item.V_Cfg == null)
			{
				return string.Empty;
			}
			return item.V_Cfg.q_equip_resource;
		}

		private void LoadEquip(EM_EquWearType pSlot, string pRes)
		{
			EM_ResPathStyle style = pSlot == EM_EquWearType.Wing ? EM_ResPathStyle.RoleWing : EM_ResPathStyle.RoleWeapon;
			string path = PathHelper.GetInstance().F_GetResPath(style, pRes);
			AssetManager.GetInstance().F_GetAsset(path, delegate (UnityEngine.Object pObj)
			{
				GameObject go = pObj as GameObject;
				if (go == null)
				{
					return;
				}
				if (this == null || m_Avatar == null || m_EquipObjs.ContainsKey(pSlot))
				{
					Destroy(go);
					return;
				}
				go.name = pRes;
				Transform parent = F_GetAttachTransform(pSlot == EM_EquWearType.Wing ? EM_EffectPointType.equ_hit_wing
					: (pSlot == EM_EquWearType.SecondHand ? EM_EffectPointType.equ_weapon_2 : EM_EffectPointType.equ_weapon_1));
				go.transform.parent = parent != null ? parent : m_Avatar.transform;
				go.transform.localPosition = Vector3.zero;
				go.transform.localEulerAngles = Vector3.zero;
				go.transform.localScale = Vector3.one;
				m_EquipObjs[pSlot] = go;
			}, true);
		}

		/// <summary>
		/// The model of a slot's item; null when the slot shows none.
		/// </summary>
		public Transform F_GetWeaponObj(EM_EquWearType pType)
		{
			GameObject go;
			if (m_EquipObjs.TryGetValue(pType, out go) && go != null)
			{
				return go.transform;
			}
			return null;
		}

		/// <summary>
		/// Shows a slot's item at another quality (its glow); a preview forces one look.
		/// </summary>
		public void F_ChangeEquQuality(EM_EquWearType pType, int pQuality)
		{
			m_EquQuality[pType] = pQuality;
		}

		public int F_GetEquQuality(EM_EquWearType pType)
		{
			int quality;
			return m_EquQuality.TryGetValue(pType, out quality) ? quality : 0;
		}

		/// <summary>
		/// The suit effects shown on the body; kept on the player too.
		/// </summary>
		public void F_AddSuitEffIds(List<int> pIds)
		{
			if (pIds == null)
			{
				return;
			}
			for (int i = 0; i < pIds.Count; i++)
			{
				if (!m_SuitEffIds.Contains(pIds[i]))
				{
					m_SuitEffIds.Add(pIds[i]);
				}
			}
			Player player = F_GetPlayerModel();
			if (player != null && player.V_SuitEffIds != pIds)
			{
				player.V_SuitEffIds = new List<int>(m_SuitEffIds);
			}
		}

		public List<int> V_SuitEffIds
		{
			get { return m_SuitEffIds; }
		}

		/// <summary>
		/// The gem star effect of an equipment slot; pType tells what the star is shown on.
		/// </summary>
		public void RefreshGemEffect(int pEquipPoint, int pStar, int pType)
		{
			if (pStar <= 0)
			{
				m_GemEffects.Remove(pEquipPoint);
			}
			else
			{
				m_GemEffects[pEquipPoint] = pStar;
			}
		}

		public int F_GetGemEffect(int pEquipPoint)
		{
			int star;
			return m_GemEffects.TryGetValue(pEquipPoint, out star) ? star : 0;
		}

		/// <summary>
		/// Fashion changed: the visible slots load again.
		/// </summary>
		public void OnFashionRefresh()
		{
			InitAllEquip();
			if (m_StateMachine != null)
			{
				m_StateMachine.F_CheckAttributeChange();
			}
		}

		public override Transform F_GetHorseTransform()
		{
			return m_HorseObj != null ? m_HorseObj.transform : null;
		}
	}
}

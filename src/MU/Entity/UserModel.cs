using MU.Data.Net;
using MU.Define;
using MU.Property;

namespace MU.Entity
{
	/// <summary>
	/// The user as BattleMgr keeps it (V_UserModel): the User entity filled from the server's
	/// ResMyPlayerInfo (103107).
	/// </summary>
	public class UserModel : User
	{
		/// <summary>
		/// Takes the player's own data from ResMyPlayerInfo: identity, level, position, the
		/// attributes and the worn equipment. Each property raises its refresh event.
		/// </summary>
		public void F_InitMyPlayerInfo(ResMyPlayerInfoMessage pMsg)
		{
			V_ID = pMsg.personId;
			// The player's own settings file is read once the player id is known.
			MU.Manager.DBMgr.GetInstance().V_SettingConfigDB.F_InitRoleSettingInfos();
			V_Name = pMsg.name;
			V_Direction = pMsg.dir;
			F_SetPropertyAndNotify(EM_Property.JOB, pMsg.job);
			F_SetPropertyAndNotify(EM_Property.EXP, pMsg.exp);
			V_Level = pMsg.level;
			for (int i = 0; i < pMsg.attributes.Count; i++)
			{
				F_SetPropertyAndNotify((EM_Property)pMsg.attributes[i].type, pMsg.attributes[i].value);
			}
			F_SetPropertyAndNotify(EM_Property.SD, pMsg.shield);
			F_SetPropertyAndNotify(EM_Property.MAXSD, pMsg.maxShield);
			F_SetPropertyAndNotify(EM_Property.VIPLevel, pMsg.vipid);
			F_SetPropertyAndNotify(EM_Property.JOBLEVEL, pMsg.jobLevel);
			F_SetPropertyAndNotify(EM_Property.MONEY, pMsg.money);
			F_SetPropertyAndNotify(EM_Property.GOLD, pMsg.gold);
			F_SetPropertyAndNotify(EM_Property.BINDGOLD, pMsg.bindgold);
			F_SetPropertyAndNotify(EM_Property.TOPTITLEID, pMsg.toptitleid);
			F_SetPropertyAndNotify(EM_Property.SHOWTITLEID, pMsg.usedtitleid);
			F_SetBaseProperty(pMsg.attibute_one);
			V_PkState = (EM_PkState)pMsg.pkState;
			F_ChangeNameColorFromPkValue(pMsg.pkValue);
			V_GuildName = pMsg.guildName;
			V_NewTitleId = pMsg.newTitleId;
			V_DragonId = pMsg.dragonId;
			V_GridPosition = new UnityEngine.Vector2(pMsg.x, pMsg.y);
			m_DicEquip.Clear();
			for (int i = 0; i < pMsg.equips.Count; i++)
			{
				AddWornEquip(new CEquipItem(pMsg.equips[i]));
			}
			F_SetSuitFormEquip();
			InitFashion(pMsg.armorFashion, pMsg.weaponFashion, pMsg.weaponOtherFashion, pMsg.showFashion);
			F_PlayerInitHorseInfo(pMsg.horseid);
			Refresh(EM_PlayerEvent.EquInfoChange, new object[0]);
		}

		/// <summary>
		/// The gem task's state changed: the views that show it refresh.
		/// </summary>
		public void F_GemStoneStateChange()
		{
			Refresh(EM_PlayerEvent.GemStoneStateChange, new object[0]);
		}

		/// <summary>
		/// An item goes to the slot its config names; a second ring takes the free ring slot. An
		/// empty slot of the list (model id 0, as Player.F_AddEquip reads it) is no equipment.
		/// </summary>
		private void AddWornEquip(CEquipItem pItem)
		{
			if (pItem.V_ModelID == 0)
			{
				return;
			}
			EM_EquWearType type = (EM_EquWearType)pItem.V_Cfg.q_kind;
			if (m_DicEquip.ContainsKey(type))
			{
				if (type == EM_EquWearType.MainRing)
				{
					type = EM_EquWearType.SecondRing;
				}
				else if (type == EM_EquWearType.SecondRing)
				{
					type = EM_EquWearType.MainRing;
				}
			}
			m_DicEquip[type] = pItem;
		}
	}
}

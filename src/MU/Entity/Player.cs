/*
 * Player state for display on top of EntityFight: name and guild parsed from dotted strings, worn
 * equipment, per-slot disguises, fashion, horse, titles and suit effects. Most setters write
 * either a private field or the base property store and then call base.Refresh with an
 * EM_PlayerEvent. V_Level and the horse state and stage-up methods also raise a global EventMgr
 * event. Worn items live in m_DicEquip by slot, and m_DicDisguisingEquip overrides how they look
 * until F_ResetRealEquip empties it. None of the equipment changers calls F_SetSuitFormEquip, so
 * V_SuitEffIds only changes when that method is run.
 */
using System;
using System.Collections.Generic;
using MU.Base.DB;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle.Model;
using MU.Tool;

namespace MU.Entity
{


	public class Player : EntityFight
	{
		private string m_Name = string.Empty;

		/// <summary>
		/// Slot to worn item. F_SetEquip stores the caller's dictionary itself, so later writes
		/// here also show up in that dictionary.
		/// </summary>
		protected Dictionary<EM_EquWearType, CEquipItem> m_DicEquip = new Dictionary<EM_EquWearType, CEquipItem>();

		protected FashionData m_FashionData = new FashionData();

		/// <summary>
		/// Per-slot disguise. If the slot is worn, the value holds the real item's q_id in the
		/// upper 32 bits and the disguise id in the lower bits; otherwise it holds only the
		/// disguise id. Readers cast to int, which keeps only the lower 32 bits.
		/// </summary>
		protected Dictionary<EM_EquWearType, long> m_DicDisguisingEquip = new Dictionary<EM_EquWearType, long>();

		private string m_GuildName = string.Empty;

		private string m_ServerName = string.Empty;

		public bool V_IsMySlave;

		public bool V_hideHorse;

		public bool V_hideWing;

		public bool V_Invade;

		public bool V_IsGather;

		public bool V_IsPuppet;

		private EM_MapBlockType m_CurrentBlockType;

		private int m_CrossMineToolQId;

		private int m_CrossMineToolCount;

		public string V_RealServerName;

		private bool isHasOblivionBuff;

		private bool m_isFreeRename;

		public bool V_IsClone;

		private CBaseHorse m_HorseInfo;

		public int V_GuardModelId;

		private EM_StateStyle m_StateStyle;

		public List<int> V_SuitEffIds = new List<int>();

		public Dictionary<EM_EquWearType, int> V_DicGemLevel = new Dictionary<EM_EquWearType, int>();

		public EM_MapBlockType V_CurrentBlockType
		{
			get
			{
				return this.m_CurrentBlockType;
			}
			set
			{
				// Assigning the current value is silent; only a real change raises
				// BlockTypeChange.
				if (this.m_CurrentBlockType != value)
				{
					this.m_CurrentBlockType = value;
					base.Refresh(EM_PlayerEvent.BlockTypeChange, new object[]
					{
						value
					});
				}
			}
		}

		public string V_GuildName
		{
			get
			{
				return this.m_GuildName;
			}
			set
			{
				this.m_GuildName = value;
				// The empty check is on the raw value. A non-empty name loses everything up to and
				// including its first dot before AddGuildTilte fires, e.g. "s12.Knights" becomes
				// "Knights". Null or empty raises DelGuildTilte instead.
				if (!string.IsNullOrEmpty(this.m_GuildName))
				{
					string guildName = this.m_GuildName;
					int dotIndex = guildName.IndexOf('.');
					if (dotIndex >= 0)
					{
						guildName = guildName.Substring(dotIndex + 1);
					}
					this.m_GuildName = guildName;
					base.Refresh(EM_PlayerEvent.AddGuildTilte, new object[]
					{
						this.m_GuildName
					});
				}
				else
				{
					base.Refresh(EM_PlayerEvent.DelGuildTilte, new object[]
					{
						this.m_GuildName
					});
				}
			}
		}

		public override string V_Name
		{
			get
			{
				return this.m_Name;
			}
			set
			{
				// Value must not be null. "3.Alice" sets server "3" and name "Alice"; "a.b.c"
				// keeps only "a" and "b". Without a dot, m_ServerName keeps its earlier value. No
				// Refresh is raised here.
				if (value.Contains("."))
				{
					string[] nameParts = value.Split(new char[]
					{
						'.'
					});
					this.m_ServerName = nameParts[0];
					this.m_Name = nameParts[1];
				}
				else
				{
					this.m_Name = value;
				}
			}
		}

		public int V_CrossMineToolQId
		{
			get
			{
				return this.m_CrossMineToolQId;
			}
			set
			{
				// This setter and V_CrossMineToolCount raise the same CrossMineToolChange event,
				// each passing only its own new value.
				if (this.m_CrossMineToolQId != value)
				{
					this.m_CrossMineToolQId = value;
					base.Refresh(EM_PlayerEvent.CrossMineToolChange, new object[]
					{
						value
					});
				}
			}
		}

		public int V_CrossMineToolCount
		{
			get
			{
				return this.m_CrossMineToolCount;
			}
			set
			{
				if (this.m_CrossMineToolCount != value)
				{
					this.m_CrossMineToolCount = value;
					base.Refresh(EM_PlayerEvent.CrossMineToolChange, new object[]
					{
						value
					});
				}
			}
		}

		public string V_ServerName
		{
			get
			{
				return this.m_ServerName;
			}
		}

		public int V_Level
		{
			get
			{
				return (int)base.F_GetProperty(EM_Property.LEVEL);
			}
			set
			{
				// Only a real change notifies, and it does so three ways: through the property
				// store, through the entity Refresh, and through EventMgr under the event's name
				// string.
				if ((int)base.F_GetProperty(EM_Property.LEVEL) != value)
				{
					base.F_SetPropertyAndNotify(EM_Property.LEVEL, value);
					base.Refresh(EM_PlayerEvent.LevelChange, new object[]
					{
						value
					});
					EventMgr.GetInstance().RaiseEvent(EM_PlayerEvent.LevelChange.ToString(), new object[]
					{
						value
					});
				}
			}
		}

		public int V_VIPLevel
		{
			get
			{
				return (int)base.F_GetProperty(EM_Property.VIPLevel);
			}
			set
			{
				// Unlike V_Level, these property setters write without comparing and raise no
				// extra Refresh.
				base.F_SetPropertyAndNotify(EM_Property.VIPLevel, value);
			}
		}

		public int V_VIPType
		{
			get
			{
				return (int)base.F_GetProperty(EM_Property.VIPType);
			}
			set
			{
				base.F_SetPropertyAndNotify(EM_Property.VIPType, value);
			}
		}

		public int V_DragonId
		{
			get
			{
				return (int)base.F_GetProperty(EM_Property.DRAGONID);
			}
			set
			{
				base.F_SetPropertyAndNotify(EM_Property.DRAGONID, value);
			}
		}

		public int V_NewTitleId
		{
			get
			{
				return (int)base.F_GetProperty(EM_Property.NEWTITLEID);
			}
			set
			{
				base.F_SetPropertyAndNotify(EM_Property.NEWTITLEID, value);
			}
		}

		public int V_Exp
		{
			get
			{
				return (int)base.F_GetProperty(EM_Property.EXP);
			}
		}

		public int V_Job
		{
			get
			{
				return (int)base.F_GetProperty(EM_Property.JOB);
			}
		}

		public bool V_IsFreeRename
		{
			get
			{
				return this.m_isFreeRename;
			}
			set
			{
				this.m_isFreeRename = value;
			}
		}

		public bool V_IsHasOblivionBuff
		{
			get
			{
				return this.isHasOblivionBuff;
			}
			set
			{
				this.isHasOblivionBuff = value;
				// Raises OblivionBuffChange on every assignment, even when the value is unchanged.
				base.Refresh(EM_PlayerEvent.OblivionBuffChange, new object[]
				{
					value
				});
			}
		}

		public override string F_GetResPath()
		{
			// The raw JOB property is mapped to the real job, then through the map config to a
			// resource name. The result is cached in m_ResPath.
			EM_JobType real_Job = this.F_GetRealJob();
			string jobResInMap = DBMgr.GetInstance().V_MapConfigDB.F_GetJobResInMap(real_Job);
			this.m_ResPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.RoleAvatar, jobResInMap);
			return this.m_ResPath;
		}

		public EM_JobType F_GetRealJob()
		{
			int value = (int)base.F_GetProperty(EM_Property.JOB);
			return UtilJob.F_GetRealJob(value);
		}

		public EM_TransferLevel F_GetTransferLevel()
		{
			// Integer math on JOB: 113 % 100 = 13, and 13 / 4 = 3, so the result is transfer level
			// 3.
			int num = (int)base.F_GetProperty(EM_Property.JOB);
			num %= 100;
			num /= 4;
			return (EM_TransferLevel)num;
		}

		public FashionData FashionInfo
		{
			get
			{
				return this.m_FashionData;
			}
		}

		/// <summary>
		/// A zero model id leaves that slot as it was (see F_AddEquip), so entries from earlier
		/// calls survive.
		/// </summary>
		public void F_PlayerInitShowInfo(int job, int armor, int armorLevel, int weapon, int weaponLevel, int weaponOther, int weaponOtherLevel, int wing, int wingLevel)
		{
			base.F_SetPropertyAndNotify(EM_Property.JOB, job);
			this.F_AddEquip(EM_EquWearType.Armor, armor, armorLevel);
			this.F_AddEquip(EM_EquWearType.MainHand, weapon, weaponLevel);
			this.F_AddEquip(EM_EquWearType.SecondHand, weaponOther, weaponOtherLevel);
			this.F_AddEquip(EM_EquWearType.Wing, wing, wingLevel);
		}

		public Dictionary<EM_EquWearType, CEquipItem> F_GetEquips()
		{
			return this.m_DicEquip;
		}

		public void F_SetEquip(Dictionary<EM_EquWearType, CEquipItem> pEquips)
		{
			this.m_DicEquip = pEquips;
		}

		public void F_SetSuitFormEquip()
		{
			// With no equipment, V_SuitEffIds is reset to an empty list.
			if (this.m_DicEquip != null && this.m_DicEquip.Count > 0)
			{
				// Counts how many worn items share each positive V_CurMaxSuitId.
				Dictionary<int, int> dictionary = new Dictionary<int, int>();
				foreach (CEquipItem current in this.m_DicEquip.Values)
				{
					int v_CurMaxSuitId = current.V_CurMaxSuitId;
					if (v_CurMaxSuitId > 0)
					{
						if (dictionary.ContainsKey(v_CurMaxSuitId))
						{
							dictionary[v_CurMaxSuitId] = dictionary[v_CurMaxSuitId] + 1;
						}
						else
						{
							dictionary[v_CurMaxSuitId] = 1;
						}
					}
				}
				List<int> list = new List<int>();
				foreach (int current2 in dictionary.Keys)
				{
					int pieceCount = dictionary[current2];
					CSuitEffect cSuitEffect = null;
					// Steps down from the piece count until the config has a tier for it. With 5
					// pieces and tiers only at 2 and 4, it tries 5 and then finds 4. If nothing is
					// found down to 1, the suit adds no effect.
					while (cSuitEffect == null && pieceCount > 0)
					{
						cSuitEffect = DBMgr.GetInstance().V_ItemConfigDB.F_GetSuitEffInfo(current2, pieceCount);
						pieceCount--;
					}
					// Skips a q_id that is already present, so each effect id appears once.
					if (cSuitEffect != null && !list.Contains(cSuitEffect.q_id))
					{
						list.Add(cSuitEffect.q_id);
					}
				}
				// Replaces the list instead of changing it, so any old reference keeps the
				// previous contents.
				this.V_SuitEffIds = list;
			}
			else
			{
				this.V_SuitEffIds = new List<int>();
			}
		}

		public void F_PlayerInitHorseInfo(int pHorseId)
		{
			CUserHorse cUserHorse = new CUserHorse();
			// A zero id still stores a fresh CUserHorse, so m_HorseInfo is non-null afterwards;
			// only the ride fields are left unset.
			if (pHorseId != 0)
			{
				cUserHorse.V_DisplayLevel = pHorseId;
				cUserHorse.V_IsRideState = true;
				cUserHorse.V_IsPlayer = base.F_IsPlayer();
			}
			this.m_HorseInfo = cUserHorse;
		}

		public void F_AddEquip(EM_EquWearType equType, int modelId, int strengthLv)
		{
			// Model id 0 means an empty slot. It is ignored rather than used to remove an existing
			// item.
			if (modelId != 0)
			{
				EquipInfo pItemData = new EquipInfo
				{
					itemLevel = strengthLv,
					itemModelId = modelId
				};
				this.m_DicEquip[equType] = new CEquipItem(pItemData);
			}
		}

		public CEquipItem F_GetEquipInfoByType(EM_EquWearType equType)
		{
			// Returns null for a slot that is not present.
			if (this.m_DicEquip.ContainsKey(equType))
			{
				return this.m_DicEquip[equType];
			}
			return null;
		}

		public void F_DisguisingEquip(Dictionary<EM_EquWearType, int> pDisguisingEquip)
		{
			// Old disguises are dropped first, but EquInfoChange is raised only for slots in the
			// new map.
			this.m_DicDisguisingEquip.Clear();
			foreach (KeyValuePair<EM_EquWearType, int> current in pDisguisingEquip)
			{
				if (this.m_DicEquip.ContainsKey(current.Key))
				{
					// Example: a worn q_id of 7 with disguise 1001 stores (7 << 32) + 1001 =
					// 30064772073. The int cast gives back 1001.
					this.m_DicDisguisingEquip.Add(current.Key, ((long)this.m_DicEquip[current.Key].V_Cfg.q_id << 32) + current.Value);
				}
				else
				{
					this.m_DicDisguisingEquip.Add(current.Key, current.Value);
				}
				base.Refresh(EM_PlayerEvent.EquInfoChange, new object[]
				{
					current.Key
				});
			}
		}

		public void F_ResetRealEquip()
		{
			List<EM_EquWearType> list = new List<EM_EquWearType>();
			// Keys are copied before Clear so that, once the map is empty, each formerly disguised
			// slot gets EquInfoChange and is redrawn from m_DicEquip.
			foreach (KeyValuePair<EM_EquWearType, long> current in this.m_DicDisguisingEquip)
			{
				list.Add(current.Key);
			}
			this.m_DicDisguisingEquip.Clear();
			foreach (EM_EquWearType current2 in list)
			{
				base.Refresh(EM_PlayerEvent.EquInfoChange, new object[]
				{
					current2
				});
			}
		}

		public string F_GetDisguisingResource(EM_EquWearType type)
		{
			if (this.m_DicDisguisingEquip.ContainsKey(type))
			{
				// The int cast keeps the lower 32 bits, so the lookup always uses the disguise id,
				// even when a q_id is packed above it.
				return DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig((int)this.m_DicDisguisingEquip[type], 0).q_equip_resource;
			}
			return string.Empty;
		}

		public void F_ChangeWeapon(int pType, bool pIsWear, CEquipItem pEquip = null)
		{
			EM_EquWearType type = (EM_EquWearType)pType;
			if (pIsWear)
			{
				// When the slot is disguised, the incoming item's V_Cfg is swapped for the
				// disguise config before the item is stored.
				if (this.m_DicDisguisingEquip.ContainsKey(type) && pEquip != null)
				{
					pEquip.V_Cfg = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig((int)this.m_DicDisguisingEquip[type], 0);
				}
				if (this.m_DicEquip.ContainsKey(type))
				{
					this.m_DicEquip[type] = pEquip;
				}
				else
				{
					this.m_DicEquip.Add(type, pEquip);
				}
				base.Refresh(EM_PlayerEvent.EquInfoChange, new object[]
				{
					pType
				});
				return;
			}
			// Unwearing removes the slot if present. EquInfoChange fires either way, carrying the
			// int pType, whereas F_ChangeArmor passes the enum value.
			if (this.m_DicEquip.ContainsKey(type))
			{
				this.m_DicEquip.Remove(type);
			}
			base.Refresh(EM_PlayerEvent.EquInfoChange, new object[]
			{
				pType
			});
		}

		/// <summary>
		/// Unlike F_ChangeWeapon, this applies no disguise config to the incoming armor.
		/// </summary>
		public void F_ChangeArmor(bool pIsWear, CEquipItem pEquip = null)
		{
			EM_EquWearType eM_EquWearType = EM_EquWearType.Armor;
			if (pIsWear)
			{
				if (this.m_DicEquip.ContainsKey(eM_EquWearType))
				{
					this.m_DicEquip[eM_EquWearType] = pEquip;
				}
				else
				{
					this.m_DicEquip.Add(eM_EquWearType, pEquip);
				}
			}
			else if (this.m_DicEquip.ContainsKey(eM_EquWearType))
			{
				this.m_DicEquip.Remove(eM_EquWearType);
			}
			base.Refresh(EM_PlayerEvent.EquInfoChange, new object[]
			{
				eM_EquWearType
			});
		}

		public void F_SetHorseInfo(CBaseHorse pInfo)
		{
			this.m_HorseInfo = pInfo;
			// Raises only the entity Refresh. F_SetHorseState also raises the global event.
			base.Refresh(EM_PlayerEvent.HorseInfoChange, new object[0]);
		}

		public void F_BroHorseInfoChange()
		{
			base.Refresh(EM_PlayerEvent.HorseInfoChange, new object[0]);
		}

		public CBaseHorse F_GetHorseInfo()
		{
			return this.m_HorseInfo;
		}

		public void F_SetHorseState(int pLayer, bool pState)
		{
			if (this.m_HorseInfo != null)
			{
				this.m_HorseInfo.F_SetHorseState(pLayer, pState);
				EventMgr.GetInstance().RaiseEvent(EM_PlayerEvent.HorseInfoChange.ToString(), new object[0]);
				base.Refresh(EM_PlayerEvent.HorseInfoChange, new object[0]);
			}
		}

		public void F_HorseStageUpResult(int pLayer, int pExp, int pLv)
		{
			if (this.m_HorseInfo != null)
			{
				this.m_HorseInfo.F_SetHorseExp(pLayer, pExp, pLv);
				// Does nothing without horse info. Globally it raises HorseUpgradeResult, but on
				// the entity it raises HorseInfoChange.
				EventMgr.GetInstance().RaiseEvent(EM_PlayerEvent.HorseUpgradeResult.ToString(), new object[0]);
				base.Refresh(EM_PlayerEvent.HorseInfoChange, new object[0]);
			}
		}

		public bool F_IsRideHorse()
		{
			return this.m_HorseInfo != null && this.m_HorseInfo.V_IsRideState;
		}

		public string F_GetNowHorseRes()
		{
			if (this.m_HorseInfo != null)
			{
				return this.m_HorseInfo.V_CurHorseRes;
			}
			return string.Empty;
		}

		public bool F_IsHasEudemon()
		{
			// Counts as having one when the MAGICBOOK_QUALITY property is above zero.
			return base.F_GetProperty(EM_Property.MAGICBOOK_QUALITY) > 0L;
		}

		public int F_GetLastTitleId()
		{
			return (int)base.F_GetProperty(EM_Property.LAST_TITLEID);
		}

		public int F_TopTitleId()
		{
			return (int)base.F_GetProperty(EM_Property.TOPTITLEID);
		}

		public int F_ShowTitleId()
		{
			return (int)base.F_GetProperty(EM_Property.SHOWTITLEID);
		}

		public virtual void F_ChangeTitle(int titleId)
		{
			// The old id is read before the write, so the Refresh payload is [new, old].
			int oldTitleId = this.F_TopTitleId();
			base.F_SetPropertyAndNotify(EM_Property.TOPTITLEID, titleId);
			base.Refresh(EM_PlayerEvent.TitleChange, new object[]
			{
				titleId,
				oldTitleId
			});
		}

		public virtual void F_ChangeShowTitle(int titleId)
		{
			int oldTitleId = this.F_ShowTitleId();
			base.F_SetPropertyAndNotify(EM_Property.SHOWTITLEID, titleId);
			base.Refresh(EM_PlayerEvent.ShowTitleChange, new object[]
			{
				titleId,
				oldTitleId
			});
		}

		public void F_ChangeNameColorFromPkValue(int pPkValue)
		{
			// Stores nothing; it only passes the PK value to listeners.
			base.Refresh(EM_PlayerEvent.PkValueChange, new object[]
			{
				pPkValue
			});
		}

		public EM_StateStyle V_StateStyle
		{
			get
			{
				return this.m_StateStyle;
			}
			set
			{
				// Only a real change raises StateStyleChange.
				if (this.m_StateStyle != value)
				{
					this.m_StateStyle = value;
					base.Refresh(EM_PlayerEvent.StateStyleChange, new object[0]);
				}
			}
		}

		public bool F_IsSoulAwakening()
		{
			// True from job level 4 upward.
			int jobLevel = UtilJob.F_GetJobLevel((int)base.F_GetProperty(EM_Property.JOB));
			return jobLevel >= 4;
		}

		public bool F_IsHeightLevel()
		{
			int heightLevel = Util.F_GetHeightLevel();
			// Requires exact equality with Util.F_GetHeightLevel(), not greater-or-equal.
			return (int)base.F_GetProperty(EM_Property.LEVEL) == heightLevel;
		}

		public CEquipItem F_GetFashionInfoByType(EM_EquWearType type)
		{
			return this.m_FashionData.F_GetFashionInfoByType(type);
		}

		public CEquipItem F_GetFashionInfoByTypeAndShow(EM_EquWearType type, bool ignoreShow = false)
		{
			// ignoreShow bypasses the fashion Show flag; otherwise a hidden fashion returns null.
			if (ignoreShow || this.m_FashionData.Show)
			{
				return this.m_FashionData.F_GetFashionInfoByType(type);
			}
			return null;
		}

		public void SetFahsion(EM_EquWearType type, CEquipItem item)
		{
			this.m_FashionData.SetFahsion(type, item);
			base.Refresh(EM_PlayerEvent.FashionChange, new object[]
			{
				type
			});
		}

		public void FashionChange(int armor, int weapon, int weaponOther, bool show)
		{
			// Raises FashionRefresh, whereas InitFashion makes the same data change without any
			// Refresh.
			this.m_FashionData.FashionChange(armor, weapon, weaponOther, show);
			base.Refresh(EM_PlayerEvent.FashionRefresh, new object[0]);
		}

		public void InitFashion(int armor, int weapon, int weaponOther, bool show)
		{
			this.m_FashionData.FashionChange(armor, weapon, weaponOther, show);
		}
	}
}

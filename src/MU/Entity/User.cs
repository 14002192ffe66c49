using System.Collections.Generic;
using MU.Base.OffLine;
using MU.Base.RoleTitle;
using MU.Data.Net;
using MU.Define;
using MU.Property;

namespace MU.Entity
{
	/// <summary>
	/// The local player: the player entity the client controls. Its data comes from
	/// ResMyPlayerInfo and the user's own state messages; each change raises its EM_PlayerEvent
	/// so the views bound to it refresh.
	/// </summary>
	public partial class User : Player
	{
		private bool m_AutoFightState;
		private EM_PkState m_PkState = EM_PkState.Peace;
		private int m_ShieldLv;
		private int m_ShieldStep;
		private long m_ShieldExp;
		private int m_ShieldStar;
		private long m_ShieldStarExp;
		private int m_AttestationResult;
		private bool m_IsInFight;
		private int m_WorldLevel;
		/// <summary>
		/// Base points by EM_PlayerBasePropertyType (strength, stamina, agility, intellect, free
		/// points), from ResMyPlayerInfo.attibute_one.
		/// </summary>
		private List<int> m_BaseProperty = new List<int>();
		private Dictionary<int, int> m_ShieldSkills = new Dictionary<int, int>();

		public int V_ServerId;
		public bool V_HorseUseDiamondFeed;
		public bool V_IsClickChargeBtn;
		public bool V_MageAdoptTip;
		public string v_password = string.Empty;
		public string V_AttestationPhone = string.Empty;
		public int bossFatigueValue;
		public int maxFatigueValue;
		public int m_iWorldLevelExp;
		public int V_JailState;
		public int V_LeaveJailTime;
		public int V_MonsterBookLv;
		public long V_MonsterBookExp;
		/// <summary>
		/// Equipped monster books by slot (health, defense, attack, special).
		/// </summary>
		public List<int> V_EquipMonsterBookIdList = new List<int> { 0, 0, 0, 0 };
		public List<int> V_MonsterBookIdList = new List<int>();
		public List<int> V_DeblockShieldSkills = new List<int>();
		public Dictionary<int, CRoleTitle> V_Titles = new Dictionary<int, CRoleTitle>();
		public OffLineInfo V_OffLineInfo = new OffLineInfo();
		public ResDungeonMessage V_ResDungeonMessage;
		public ResAthenaDamageRankInfoMessage V_ResAthenaDamageRankInfoMessage;

		public User()
		{
			this.V_Type = EM_EntityType.User;
		}

		public bool V_AutoFightState
		{
			get { return m_AutoFightState; }
			set
			{
				if (m_AutoFightState != value)
				{
					m_AutoFightState = value;
					Refresh(EM_PlayerEvent.ChangeAutoFight, new object[] { value });
				}
			}
		}

		public EM_PkState V_PkState
		{
			get { return m_PkState; }
			set
			{
				if (m_PkState != value)
				{
					m_PkState = value;
					Refresh(EM_PlayerEvent.PkStateChange, new object[] { value });
				}
			}
		}

		public bool V_IsInFight
		{
			get { return m_IsInFight; }
			set
			{
				if (m_IsInFight != value)
				{
					m_IsInFight = value;
					Refresh(EM_PlayerEvent.FightStateChange, new object[] { value });
				}
			}
		}

		/// <summary>
		/// In a fight while in a pk mode other than peace (fighting players): the user is not put on
		/// the horse automatically then.
		/// </summary>
		public bool V_IsInPk
		{
			get { return m_IsInFight && m_PkState != EM_PkState.Peace; }
		}

		public int m_iWorldLevel
		{
			get { return m_WorldLevel; }
			set
			{
				m_WorldLevel = value;
				Refresh(EM_PlayerEvent.WorldLevelChange, new object[] { value });
			}
		}

		public int V_AttestationResult
		{
			get { return m_AttestationResult; }
			set
			{
				m_AttestationResult = value;
				Refresh(EM_PlayerEvent.AttestationResultChange, new object[] { value });
			}
		}

		#region equips
		public Dictionary<EM_EquWearType, CEquipItem> GetAllEquips()
		{
			return m_DicEquip;
		}

		public CEquipItem F_GetEquipItem(EM_EquWearType pType)
		{
			return F_GetEquipInfoByType(pType);
		}

		/// <summary>
		/// The worn item with this id; null when it is not worn.
		/// </summary>
		public CEquipItem F_GetEquipItemByID(long pId)
		{
			foreach (CEquipItem item in m_DicEquip.Values)
			{
				if (item != null && item.V_ID == pId)
				{
					return item;
				}
			}
			return null;
		}

		public void F_EquipStrengthFull(long pEquipId)
		{
			Refresh(EM_PlayerEvent.EquipStrengthFull, new object[] { pEquipId });
		}
		#endregion

		#region base property
		public void F_SetBaseProperty(List<int> pValues)
		{
			m_BaseProperty = pValues != null ? new List<int>(pValues) : new List<int>();
		}

		public int F_GetBaseProperty(EM_PlayerBasePropertyType pType)
		{
			int index = (int)pType;
			if (index >= 0 && index < m_BaseProperty.Count)
			{
				return m_BaseProperty[index];
			}
			return 0;
		}

		/// <summary>
		/// How long a held skill button takes, in thousandths of its configured time: the faster
		/// the attack, the shorter (attack speed 1.5 gives 667).
		/// </summary>
		public float F_PressSkillTimeFactor()
		{
			return 1000f / F_GetAttackAccAnimSpeed();
		}
		#endregion

		#region shield
		public int V_ShieldLv
		{
			get { return m_ShieldLv; }
			set { m_ShieldLv = value; Refresh(EM_PlayerEvent.ShieldLvChange, new object[] { value }); }
		}

		public int V_ShieldStep
		{
			get { return m_ShieldStep; }
			set { m_ShieldStep = value; Refresh(EM_PlayerEvent.ShieldStepChange, new object[] { value }); }
		}

		public long V_ShieldExp
		{
			get { return m_ShieldExp; }
			set { m_ShieldExp = value; Refresh(EM_PlayerEvent.ShieldExpChange, new object[] { value }); }
		}

		public int V_ShieldStar
		{
			get { return m_ShieldStar; }
			set { m_ShieldStar = value; Refresh(EM_PlayerEvent.ShieldStarChange, new object[] { value }); }
		}

		public long V_ShieldStarExp
		{
			get { return m_ShieldStarExp; }
			set { m_ShieldStarExp = value; Refresh(EM_PlayerEvent.ShieldStarExpChange, new object[] { value }); }
		}

		/// <summary>
		/// The shield's maximum; pIsUpgrade tells the views it grew by a level up.
		/// </summary>
		public void F_SetMaxShield(int pMaxShield, bool pIsUpgrade)
		{
			// ShieldNetLogic and WinShieldUpgrade read the maximum back as MAXSHIELD.
			F_SetProperty(EM_Property.MAXSHIELD, pMaxShield);
			F_SetPropertyAndNotify(EM_Property.MAXSD, pMaxShield);
			if (pIsUpgrade)
			{
				F_SetPropertyAndNotify(EM_Property.SD, pMaxShield);
			}
		}

		/// <summary>
		/// Learned shield skills and their levels; replaces the earlier list.
		/// </summary>
		public void F_UpdateShieldSkills(List<ShieldSkillInfo> pSkills)
		{
			m_ShieldSkills.Clear();
			if (pSkills != null)
			{
				for (int i = 0; i < pSkills.Count; i++)
				{
					m_ShieldSkills[pSkills[i].id] = pSkills[i].level;
				}
			}
			Refresh(EM_PlayerEvent.ShieldSkillInfos, new object[0]);
		}

		public void UpdateShieldSkillLv(int pSkillId, int pLevel)
		{
			m_ShieldSkills[pSkillId] = pLevel;
			Refresh(EM_PlayerEvent.ShieldSkillLvChange, new object[] { pSkillId, pLevel });
		}

		/// <summary>
		/// The level of a learned shield skill; -1 when it is not learned.
		/// </summary>
		public int F_GetShieldSkillLv(int pSkillId)
		{
			int level;
			if (m_ShieldSkills.TryGetValue(pSkillId, out level))
			{
				return level;
			}
			return -1;
		}

		public void F_AddDeblockShieldSkill(int pSkillId)
		{
			if (!V_DeblockShieldSkills.Contains(pSkillId))
			{
				V_DeblockShieldSkills.Add(pSkillId);
			}
		}
		#endregion

		#region titles
		public void F_SetAllTitles(Dictionary<int, CRoleTitle> pTitles)
		{
			V_Titles = pTitles ?? new Dictionary<int, CRoleTitle>();
			Refresh(EM_PlayerEvent.ArrInfoChange, new object[0]);
		}

		public void F_AddTitle(CRoleTitle pTitle)
		{
			V_Titles[pTitle.V_TitleID] = pTitle;
			Refresh(EM_PlayerEvent.AddTitle, new object[] { pTitle.V_TitleID });
		}

		public void F_TitleUpdateTime(int pTitleId, int pTime)
		{
			CRoleTitle title;
			if (V_Titles.TryGetValue(pTitleId, out title))
			{
				title.V_LostTime = pTime;
				Refresh(EM_PlayerEvent.TitleTimeChange, new object[] { pTitleId });
			}
		}
		#endregion

		/// <summary>
		/// Offline-hook settings from the server (usable and used time, whether it is on, the map
		/// and the chosen position).
		/// </summary>
		public void F_SetOffLineInfo(long pCanUseTime, long pNowUseTime, bool pIsUse, int pMapId, byte pDefinedPos)
		{
			V_OffLineInfo.F_SetOffLineInfo(pCanUseTime, pNowUseTime, pIsUse, pMapId, pDefinedPos);
			Refresh(EM_PlayerEvent.OffLineChange, new object[] { pIsUse });
		}
	}
}

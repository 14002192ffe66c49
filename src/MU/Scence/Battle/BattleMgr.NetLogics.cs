using MU.Scence.Battle.Logic;

namespace MU.Scence.Battle
{
	/// <summary>
	/// The feature NetLogics BattleMgr owns. Those whose constructor does not register their
	/// handlers are initialised by F_InitScenceMgr.
	/// </summary>
	public partial class BattleMgr
	{
		public HorseNetLogic V_HorseNetLogic = new HorseNetLogic();
		public ShopNetLogic V_ShopNetLogic = new ShopNetLogic();
		public PrayNetLogic V_PrayNetLogic = new PrayNetLogic();
		public SincereWordsNetLogic V_SincereWordsNetLogic = new SincereWordsNetLogic();
		public ArenaNetLogic V_ArenaNetLogic = new ArenaNetLogic();
		public HawkeyeNetLogic V_HawkeyeNetLogic = new HawkeyeNetLogic();
		public ShieldNetLogic V_ShieldNetLogic = new ShieldNetLogic();
		public RoleTitleNetLogic V_TitleNetLogic = new RoleTitleNetLogic();
		public GuardNetLogic V_GuardNetLogic = new GuardNetLogic();
		public EudemonNetLogic V_EudemonNetLogic = new EudemonNetLogic();

		/// <summary>
		/// Offline-hook info (701100-701102); no other owner holds it.
		/// </summary>
		private OffLineNetLogic m_OffLineNetLogic;

		/// <summary>
		/// Gem messages (7000xx); its constructor registers them, and no other owner holds it.
		/// </summary>
		private GemStoneNetLogic m_GemStoneNetLogic;

		/// <summary>The offline-hook logic (its report V_OffLineGetInfo, the death-exp seek request).</summary>
		public OffLineNetLogic V_OffLineNetLogic
		{
			get { return m_OffLineNetLogic; }
		}

		/// <summary>The gem logic (inlay, removal and upgrade requests).</summary>
		public GemStoneNetLogic V_GemStoneNetLogic
		{
			get { return m_GemStoneNetLogic; }
		}

		partial void InitNetLogics()
		{
			V_HorseNetLogic.F_InitEvent();
			V_PrayNetLogic.F_InitEvent();
			V_ArenaNetLogic.F_InitEvent();
			V_HawkeyeNetLogic.F_InitEvent();
			V_ShieldNetLogic.F_InitEvent();
			V_TitleNetLogic.F_InitEvent();
			V_GuardNetLogic.F_InitEvent();
			V_EudemonNetLogic.F_InitEvent();
			m_OffLineNetLogic = new OffLineNetLogic();
			m_OffLineNetLogic.F_InitEvent();
			m_GemStoneNetLogic = new GemStoneNetLogic();
			InitVipNetLogic();
		}

		partial void InitVipNetLogic();
	}
}

/*
 * Serves activity-related configuration rows to callers. Two tables are loaded into dictionaries
 * by F_InitConfigInfo and dropped again by F_UnLoadNoUseConfigInfo. The others are read on demand
 * through the CfgManager singleton, either by key, as a full list, or by a Foreach scan whose
 * callback returns true for a wanted row and false otherwise. Event rows are split into categories
 * only by q_id range. Invest rows are grouped lazily into caches the first time a property is
 * read.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using MU.Base.DB;

namespace MU.Data.Config
{
	/// <summary>
	/// 日常活动配置数据管理器
	/// </summary>
	public class ActivityConfigDB : ConfigBase
	{
		/// <summary>
		/// Set only by F_InitConfigInfo and reset to null by F_UnLoadNoUseConfigInfo.
		/// F_GetVipInvestsByLv, F_GetTreeAwardsByKey and F_GetTreeAwardsByWorldRange read these
		/// without a null check, so those methods need initialisation first and no unload since.
		/// </summary>
		Dictionary<int, CVipInvest> m_VipInvestCfgs;
		Dictionary<int, CTreeAwards> m_TreeAwards;

		/// <summary>
		/// Cache for the holiday events (q_id 201 to 300); it is filled on the first call to
		/// F_GetAllHolidayActivityInfos and is not cleared by the unload method.
		/// </summary>
		List<CActiveEvent> m_Activelist;
		public override void F_InitConfigInfo ()
		{
			m_VipInvestCfgs = ReadTable<int, CVipInvest>(CVipInvest.TableName);
			m_TreeAwards = ReadTable<int,CTreeAwards>(CTreeAwards.TableName);
		}

		/// <summary>
		/// Clears only the two eagerly read tables; the invest caches, m_Activelist and
		/// _mineTaskActivityInfo keep their contents.
		/// </summary>
		public override void F_UnLoadNoUseConfigInfo ()
		{
			if(m_VipInvestCfgs!=null)
			{
				m_VipInvestCfgs.Clear();
				m_VipInvestCfgs = null;
			}

			if(m_TreeAwards!=null)
			{
				m_TreeAwards.Clear();
				m_TreeAwards = null;
			}
		}
		/// <summary>
		/// F_GetActivityEventInfo
		/// </summary>
		/// <returns>The activity event info.</returns>
		/// <param name="id">Identifier.</param>
		public CActiveEvent F_GetActivityEventInfo(int id)
		{
			return CfgManager.GetInstance().getCfgItemByKey<CActiveEvent>(CActiveEvent.TableName, id);
		}
		/// <summary>
		/// F_GetActivityEventInfoByGoupId
		/// </summary>
		/// <returns>The activity event info by goup identifier.</returns>
		/// <param name="vGroupId">V group identifier.</param>
		public CActiveEvent F_GetActivityEventInfoByGoupId(int vGroupId)
		{
			CActiveEvent tempInfo = null;
			CActiveEvent info = null;
			// A group id of 0 means no group: the method returns null without scanning or logging.
			if(vGroupId != 0)
			{
				// info is set when a row's q_group matches and the callback returns true for it;
				// if info is still null after the scan, an error is logged and null is returned.
				CfgManager.GetInstance().Foreach<CActiveEvent>(CActiveEvent.TableName, delegate(Bean obj) {
					tempInfo = obj as CActiveEvent;
					if(tempInfo.q_group == vGroupId) { info = tempInfo; return true; }
					return false;
				});
				if(info == null) {
					Debuger.LogError("副本Id="+vGroupId+" 找不到对应的活动数组");
				}
			}
			return info;
		}
		/// <summary>
		/// F_GetActivityEventInfoByActivityId
		/// </summary>
		/// <returns>The activity event info by activity identifier.</returns>
		/// <param name="vActivityId">V activity identifier.</param>
		public CActiveEvent F_GetActivityEventInfoByActivityId(int vActivityId)
		{
			CActiveEvent tempInfo = null;
			CActiveEvent info = null;
			// Unlike the group lookup, there is no guard for 0, so every id is scanned and a miss
			// is always logged.
			CfgManager.GetInstance().Foreach<CActiveEvent>(CActiveEvent.TableName, delegate(Bean obj) {
				tempInfo = obj as CActiveEvent;
				if(tempInfo.q_activity_id == vActivityId) { info = tempInfo; return true; }
				return false;
			});
			if(info == null) {
				Debuger.LogError("活动Id="+vActivityId+" 找不到对应的活动");
			}
			return info;
		}
		/// <summary>
		/// F_GetAllDayActivityInfos
		/// </summary>
		/// <returns>The all day activity infos.</returns>
		public List<CActiveEvent> F_GetAllDayActivityInfos()
		{
			CActiveEvent info = null;
			List<CActiveEvent> list = new List<CActiveEvent>();
			CfgManager.GetInstance().Foreach<CActiveEvent>(CActiveEvent.TableName, delegate(Bean obj) {
				info = obj as CActiveEvent;
				// Day activities are q_id below 100; q_id 100 itself lands in neither this list
				// nor the time list, which starts above 100.
				if(info.q_id<100){ list.Add(info); }
				return false;
			});
			return list;
		}
		/// <summary>
		/// F_GetAllTimeActivityInfos
		/// </summary>
		/// <returns>The all time activity infos.</returns>
		public List<CActiveEvent> F_GetAllTimeActivityInfos()
		{
			CActiveEvent info = null;
			List<CActiveEvent> list = new List<CActiveEvent>();
			CfgManager.GetInstance().Foreach<CActiveEvent>(CActiveEvent.TableName, delegate(Bean obj) {
				info = obj as CActiveEvent;
				// Time activities are q_id 101 to 200 inclusive; a fresh list is built on every
				// call.
				if(info.q_id>100 && info.q_id<=200){ list.Add(info); }
				return false;
			});
			return list;
		}
		/// <summary>
		/// F_GetAllHolidayActivityInfos
		/// </summary>
		/// <returns>The all holiday activity infos.</returns>
		public List<CActiveEvent> F_GetAllHolidayActivityInfos()
		{
			CActiveEvent info = null;
			if(m_Activelist == null) {
				m_Activelist = new List<CActiveEvent>();
			}
			// The scan runs only while the cache is empty, so a table with no 201 to 300 rows is
			// rescanned on each call. The cached list instance is returned, so a caller that
			// changes it changes the cache.
			if(m_Activelist.Count == 0) {
				CfgManager.GetInstance().Foreach<CActiveEvent>(CActiveEvent.TableName, delegate(Bean obj) {
					info = obj as CActiveEvent;
					if(info.q_id>200 && info.q_id<=300){ m_Activelist.Add(info); }
					return false;
				});
			}
			return m_Activelist;
		}
		CActiveEvent _mineTaskActivityInfo;
		public CActiveEvent F_GetMineTaskActivityInfo() {
			// After a hit, the first row found in 301 to 400 is reused; if there is none, the
			// field stays null and the table is scanned again next time.
			if (_mineTaskActivityInfo != null) {
				return _mineTaskActivityInfo;
			}
			CfgManager.GetInstance().Foreach<CActiveEvent>(CActiveEvent.TableName, delegate(Bean obj) {
				CActiveEvent a = obj as CActiveEvent;
				if (a.q_id > 300 && a.q_id <= 400) {
					_mineTaskActivityInfo = a;
					return true;
				}
				return false;
			});
			return _mineTaskActivityInfo;
		}
		public List<CActiveCalendar> F_GetAllActivityDates()
		{
			return CfgManager.GetInstance().getAllCfgItems<CActiveCalendar>(CActiveCalendar.TableName);
		}

		/// <summary>
		/// F_GetMaxActiveVal
		/// </summary>
		/// <returns>The max active val.</returns>
		public int F_GetMaxActiveVal()
		{
			// Returns the q_value_min of the row with the highest q_id, not the largest
			// q_value_min. Example: rows (q_id 1, 20), (5, 100), (3, 60) move max_id to 1, then to
			// 5, then keep it, so the result is 100. An empty table, or one with only q_id ≤ 0,
			// gives 0.
			int max_id = 0;
			int q_value_min = 0;
			CActiveReward info = null;
			CfgManager.GetInstance().Foreach<CActiveReward>(CActiveReward.TableName, delegate(Bean obj) {
				info = obj as CActiveReward;
				if(info.q_id > max_id){ max_id = info.q_id; q_value_min = info.q_value_min; }
				return false;
			});
			return q_value_min;
		}
		/// <summary>
		/// F_GetAllActiveRewardInfos
		/// </summary>
		/// <returns>The all active reward infos.</returns>
		public List<CActiveReward> F_GetAllActiveRewardInfos()
		{
			return CfgManager.GetInstance().getAllCfgItems<CActiveReward>(CActiveReward.TableName);
		}
		/// <summary>
		/// F_GetAllLvRewardInfos
		/// </summary>
		/// <returns>The all lv reward infos.</returns>
		public List<CGradeReward> F_GetAllLvRewardInfos()
		{
			return CfgManager.GetInstance().getAllCfgItems<CGradeReward>(CGradeReward.TableName);
		}
		/// <summary>
		/// F_GetAllSevenDaysRewardInfos
		/// </summary>
		/// <returns>The all seven days reward infos.</returns>
		public List<CSevenReward> F_GetAllSevenDaysRewardInfos()
		{
			return CfgManager.GetInstance().getAllCfgItems<CSevenReward>(CSevenReward.TableName);
		}
		//业务实际是类型（周活，月活）相同花费的不同
		//部落活动-周月活动请求
		Dictionary<int, Dictionary<int, CInvest>> cacheInvests;
		/// <summary>
		/// cacheInvests is assigned before InitAllInvestDict runs because that method writes
		/// straight into the field.
		/// </summary>
		private Dictionary<int, Dictionary<int, CInvest>> m_InvestDict
		{
			get{
				if(cacheInvests == null){
					cacheInvests = new Dictionary<int, Dictionary<int, CInvest>>();
					InitAllInvestDict();
				}
				
				return cacheInvests;
			}
		}
		/// <summary>
		/// 初始化所有周月活动数据（类型为1的所有周月活动）
		/// </summary>
		void InitAllInvestDict()
		{
			CInvest info = null;
			CfgManager.GetInstance().Foreach<CInvest>(CInvest.TableName, delegate(Bean obj) {
				info = obj as CInvest;
				// Only q_type 1 rows are grouped, first by q_diamond cost and then by q_level; a
				// repeated cost and level pair keeps the row visited last.
				if (info.q_type == 1) 
				{
					if(!cacheInvests.ContainsKey(info.q_diamond))
					{
						cacheInvests[info.q_diamond] = new Dictionary<int, CInvest>();
					}
					
					cacheInvests[info.q_diamond][info.q_level] = info;
				}
				return false;
			});
		}
		/// <summary>
		/// F_GetSameDiamondInvests
		/// </summary>
		/// <returns></returns>
		public Dictionary<int, CInvest> F_GetSameDiamondInvests(int diamond)
		{
			// Returns the cached inner dictionary itself, or null when no row has that cost.
			if(m_InvestDict.ContainsKey(diamond))
				return m_InvestDict[diamond];
			
			return null;
		}
		/// <summary>
		/// F_GetInvestInfo
		/// </summary>
		/// <returns>The invest info.</returns>
		/// <param name="diamond">Diamond.</param>
		/// <param name="lv">Lv.</param>
		public CInvest F_GetInvestInfo(int diamond, int lv)
		{
			if(m_InvestDict.ContainsKey(diamond) && m_InvestDict[diamond].ContainsKey(lv))
				return m_InvestDict[diamond][lv];
			
			return null;
		}

		public List<int> F_GetAllInvestNums()
		{
			// Distinct costs in ascending order; for example, keys 300 and 100 give [100, 300].
			List<int> list = new List<int>(m_InvestDict.Keys);
			list.Sort();
			
			return list;
		}
		
		//月卡
		Dictionary<int, CInvest> monthCardCacheInvests;
		private Dictionary<int, CInvest> m_MonthCardInvestDict
		{
			get{
				if(monthCardCacheInvests == null){
					// As with the weekly and monthly cache, the field is set before the init
					// method, which fills it directly.
					monthCardCacheInvests = new Dictionary<int, CInvest>();
					InitMonthCardInvestInfos();
				}
				
				return monthCardCacheInvests;
			}
		}
		void InitMonthCardInvestInfos()
		{
			CInvest info = null;
			CfgManager.GetInstance().Foreach<CInvest>(CInvest.TableName, delegate(Bean obj) {
				info = obj as CInvest;
				// Only q_type 2 rows are month cards; they are stored under q_level, which
				// F_GetMonthCardInfos(int day) looks up by its day argument.
				if(info.q_type == 2)
				{
					if(!monthCardCacheInvests.ContainsKey(info.q_diamond))
					{
						monthCardCacheInvests[info.q_level] = info;
					}
				}
				return false;
			});
		}
		/// <summary>
		/// 返回所有月卡信息
		/// </summary>
		/// <returns></returns>
		public Dictionary<int, CInvest> F_GetMonthCardInfos()
		{
			// Returns the cache itself, not a copy.
			return m_MonthCardInvestDict;
		}
		public CInvest F_GetMonthCardInfos(int day)
		{
			if (m_MonthCardInvestDict.ContainsKey (day)) 
			{
				return m_MonthCardInvestDict[day];
			}
			return null;
		}
		/// <summary>
		/// 筛选特定星期、级别段、星期次数的活动
		/// </summary>
		/// <returns>The vip invests by lv.</returns>
		/// <param name="lv">Lv.</param>
		/// <param name="round">Round.</param>
		public Dictionary<int, CVipInvest> F_GetVipInvestsByLv(int type, int lv, int round)
		{
			// Returns null rather than an empty dictionary when nothing matches. Both level bounds
			// are inclusive: type 1, lv 35, round 2 matches a row with q_level_min 30 and
			// q_level_max 40. Results are keyed by q_circle_date, so a later row with the same
			// date replaces an earlier one.
			Dictionary<int, CVipInvest> resultDict = null;
			Dictionary<int, CVipInvest>.Enumerator em = m_VipInvestCfgs.GetEnumerator();
			CVipInvest v = null;
			while (em.MoveNext()) 
			{
				v = em.Current.Value;
				if(v.q_style == type && v.q_circle_round == round && v.q_level_min <= lv && v.q_level_max >= lv)
				{
					if(resultDict == null)
					{
						resultDict = new Dictionary<int, CVipInvest>();
					}
					
					resultDict[v.q_circle_date] = v;
				}
			}
			// Dictionary's enumerator is a struct, so it is disposed explicitly after the manual
			// MoveNext loop.
			em.Dispose();

			return resultDict;
		}
		/// <summary>
		/// 根据副本活动ID是否可以协助
		/// </summary>
		/// <returns>The can help by group identifier.</returns>
		/// <param name="vGroupId">V group identifier.</param>
		public bool IsCanHelpByGroupId(int vGroupId)
		{
			// A missing event (including group id 0) yields false.
			CActiveEvent info = F_GetActivityEventInfoByGoupId(vGroupId);
			if((info != null) && IsCanHelp( info.q_can_help)) {
				return true;
			}
			return false;
		}

		public static bool IsCanHelp(int vCanHelp)
		{
			// Any nonzero value, negative ones included, counts as helpable.
			if(vCanHelp == 0){ return false; }
			
			return true;
		}

		public CYunbuy F_GetCloudBuyInfo(int id)
		{
			return CfgManager.GetInstance().getCfgItemByKey<CYunbuy>(CYunbuy.TableName, id);
		}

		public CCarnivalTask F_GetCarnivalTaskInfo(int id){
			return CfgManager.GetInstance().getCfgItemByKey<CCarnivalTask> (CCarnivalTask.TableName, id);
		}
		
		// 可用的嘉年华活动列表
		public List<CCarnivalTask> F_GetAvailableCarnivalTasksInfo(int worldLevel, int rewardLevel){
			List<CCarnivalTask> reuslt = new List<CCarnivalTask>();
			List<CCarnivalTask> lstCarnivalTasks = CfgManager.GetInstance().getAllCfgItems<CCarnivalTask>(CCarnivalTask.TableName);
			for(int i = 0; i < lstCarnivalTasks.Count; i++){
				// Tasks whose q_worldlevel has no '_' separator are skipped; the rest need worldLevel
				// within that inclusive range and q_level at or below rewardLevel.
				string[] strWorldlevel = lstCarnivalTasks[i].q_worldlevel.Split('_');
				if(strWorldlevel.Length < 2){
					continue;
				}
				int minWorldLevel, maxWorldLevel;
				// Example: q_worldlevel "10_20" with worldLevel 15 passes; worldLevel 21 or a
				// non-numeric part skips the task. Parts after the second, as in "10_20_30", are
				// ignored.
				if(!int.TryParse(strWorldlevel[0], out minWorldLevel) || !int.TryParse(strWorldlevel[1], out maxWorldLevel)
					|| worldLevel < minWorldLevel || worldLevel > maxWorldLevel){
					continue;
				}
				
				// Tasks at or below the reward level qualify: q_level 5 passes for rewardLevel 8
				// but not for rewardLevel 4.
				if(rewardLevel >= lstCarnivalTasks[i].q_level){
					reuslt.Add(lstCarnivalTasks[i]);
				}
			}
			return reuslt;
		}
		
		public List<CCarnivalTask> F_GetAllCarnivalTasksInfo(){
			return CfgManager.GetInstance ().getAllCfgItems<CCarnivalTask> (CCarnivalTask.TableName);
		}

		public CCarnivalReward F_GetCarnivalRewardInfo(int id){
			return CfgManager.GetInstance ().getCfgItemByKey<CCarnivalReward> (CCarnivalReward.TableName, id);
		}

		public CTreeAwards F_GetTreeAwardsByKey(int key){
			// Returns null for an unknown key instead of throwing.
			if (m_TreeAwards.ContainsKey (key)) {
				return m_TreeAwards[key];
			}
			return null;
		}



		/// <summary>
		/// 按照世界等级范围返回
		/// </summary>
		/// <returns></returns>
		public List<CTreeAwards> F_GetTreeAwardsByWorldRange(string worldRange)
		{
			// string.Equals is an exact ordinal match, so "10_20" does not match " 10_20". The
			// comparer below orders by ascending q_id and treats any null entry as equal to
			// everything.
			var q1 = from i in m_TreeAwards where i.Value.q_world_level.Equals(worldRange) select i.Value;
			List<CTreeAwards> lstData = q1.ToList();
			lstData.Sort(delegate(CTreeAwards v1, CTreeAwards v2) {
				if(v1 != null && v2 != null)
				{
					return v1.q_id.CompareTo(v2.q_id);
				}
				return 0;
			});
			return lstData;
		}


	}
}

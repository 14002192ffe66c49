/*
 * Shows the Angmar activity panel: the dungeon name, open-time text, required level, one daily
 * entry, description and reward item icons, plus buttons to fight and to claim a reward. F_Init
 * looks up the dungeon and activity config by id and calls F_Refresh. F_Refresh first copies the
 * dungeon model's Angmar panel state into local fields, then fills the labels from them. The same
 * refresh reruns whenever the model raises UpdateAngmarPanel, which is bound in Start and unbound
 * in OnDestroy. The fight button runs a chain of client checks before asking the server to enter
 * the dungeon; the award button either shows a tip or sends an award request.
 */
using UnityEngine;
using System.Collections.Generic;
using MU.Data.Config;
using MU.Manager;
using System;
using MU.Common;

namespace MU.UI{
	public class WinAngmar : Core.Panel.BaseWindow {
		[SerializeField] UILabel m_nameLabel;
		[SerializeField] UILabel m_timeLabel;
		[SerializeField] UILabel m_numLabel;
		[SerializeField] UILabel m_levelLabel;
		[SerializeField] UILabel m_descLabel;
		[SerializeField] UIButton m_fightBtn;
		[SerializeField] UILabel m_fightBtnLabel;
		[SerializeField] AngmarItem m_angmarItem;
		[SerializeField] UIButton m_awardBtn;
		[SerializeField] GameObject m_awardEffect;
		
		private CDungeonBase m_dungeonData;
		private CActiveEvent m_activeEvent;
		/// <summary>
		/// Filled by getData from the model before every refresh; m_leftTimes is only ever 0 or 1,
		/// and m_canJoin is true exactly when it is 1.
		/// </summary>
		private int m_leftTimes;
		private bool m_canJoin;
		private bool m_isOpen;
		private bool m_reward;
		private List<AngmarItem> m_itemList = new List<AngmarItem>();
		/// <summary>
		/// Icon slot width in UI units; createItems adds a 2-unit gap, so neighbouring icons are 82
		/// apart.
		/// </summary>
		private int m_width=80;
		private MU.Entity.User m_User { get {  return MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel;  } }
		private MU.Scence.Battle.EntityView.UserView m_UserView { get {  return MU.Scence.Battle.BattleMgr.GetInstance().V_AllViewMgr.V_UserView;  } }

		public void F_Init(int pDunId,int pActId)
		{
			m_dungeonData = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(pDunId);
			m_activeEvent = DBMgr.GetInstance().V_ActivityConfigDB.F_GetActivityEventInfo(pActId);
			F_Refresh();
		}
		
		/// <summary>
		/// Rebuilds the reward icons from q_reward_show, a list of id/count pairs split on '_' or
		/// ';'. It destroys the previous clones first so that repeated refreshes don't stack them.
		/// </summary>
		private void createItems()
		{
			foreach(AngmarItem item in m_itemList)
			{
				GameObject.Destroy(item.gameObject);
			}
			m_itemList.Clear();
			
			if(!string.IsNullOrEmpty(m_dungeonData.q_reward_show))
			{
				string[] pInfos = m_dungeonData.q_reward_show.Split('_', ';');
				int pNum = pInfos.Length/2;
				// Centres the row on the template's x. With 2 pairs, pNum is 2 and startPos is
				// -(1-0.5)*82 = -41, so icons land at -41 and +41. With 3 pairs, startPos is
				// -(2)/2*82 = -82, giving -82, 0 and +82.
				float startPos = pNum%2==0?-(pNum/2-0.5f)*(m_width+2):-(pNum-1)/2*(m_width+2);
				// i steps by 2 over the id,count parts and i/2 is the icon index used in the x
				// offset; a pair with an empty half gets no clone.
				for(int i=0;i+1<pInfos.Length;i+=2)
				{
					if(!string.IsNullOrEmpty(pInfos[i])&&!string.IsNullOrEmpty(pInfos[i+1]))
					{
						int itemId=Int32.Parse(pInfos[i]);
						int itemCount=Int32.Parse(pInfos[i+1]);
						AngmarItem item = GameObject.Instantiate(m_angmarItem);
						item.gameObject.SetActive(true);
						// Clones take the template's parent, scale and rotation so they render in
						// the same container as the template.
						item.transform.parent = m_angmarItem.transform.parent;
						item.transform.localScale = m_angmarItem.transform.localScale;
						item.transform.localRotation = m_angmarItem.transform.localRotation;
						item.transform.localPosition = new Vector3(startPos+(m_width+2)*i/2+m_angmarItem.transform.localPosition.x,m_angmarItem.transform.localPosition.y);
						item.F_MsgIn(itemId,itemCount);
						m_itemList.Add(item);
					}
				}
			}
		}
		
		/// <summary>
		/// Builds the open-time text from q_open_time, a '|'-separated list of day_time entries
		/// whose time part is optional, and from q_end_time in the same format. A whole value of
		/// "-1" and an entry for day -1 each get their own fixed message, checked in that order.
		/// </summary>
		private void updateTime()
		{
			string str = m_activeEvent.q_open_time;
			if(str=="-1")
			{
				m_timeLabel.text = Localization.Get("Activity_Tip_1");
				return;
			}
			string[] tempInfos=str.Split ('|');
			Dictionary<int, string> openTimes=new Dictionary<int, string>();
			List<int> weeks=new List<int>();
			for (int i = 0; i < tempInfos.Length; i++) 
			{ 
				string[] tempInfos1=tempInfos[i].Split('_');
				int pLength=tempInfos1.Length;
				if(pLength<1)
					continue;
				string pTime=string.Empty;
				if(pLength>1)
					pTime=tempInfos1[1];
				int day=Int32.Parse(tempInfos1[0]);
				if(!weeks.Contains(day))
				{
					weeks.Add(day);
				}
				// A repeated day keeps the last time seen, while weeks keeps the days in
				// first-seen order for the day-name list.
				openTimes[day]=pTime;
			}
			if(openTimes.ContainsKey(-1))
			{
				m_timeLabel.text = string.Format(Localization.Get("Activity_Tip_3"),openTimes[-1]);
				return;
			}
			
			string[] tempInfos2=m_activeEvent.q_end_time.Split('|');
			Dictionary<int,string> endTimes=new Dictionary<int, string> ();
			List<int> endWeeks=new List<int> ();
			for(int i=0;i<tempInfos2.Length;i++)
			{
				string[] tempInfos1=tempInfos2[i].Split('_');
				int pLength=tempInfos1.Length;
				if(pLength<1)
					continue;
				string pTime=string.Empty;
				if(pLength>1)
					pTime=tempInfos1[1];
				int day=Int32.Parse(tempInfos1[0]);
				if(!endWeeks.Contains(day))
				{
					endWeeks.Add(day);
				}
				endTimes[day]=pTime;
			}
			DateTime pTime1 = DateTime.MinValue;
			// Server time is in seconds since the Unix epoch; adding it to the epoch converted to
			// local time gives the local date.
			DateTime dt = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
			pTime1 = dt.AddSeconds(Scence.Battle.BattleMgr.V_ServerTime);
			// DayOfWeek counts Sunday as 0, so config days run from Sunday=1 through Saturday=7.
			int pWeek=(int)pTime1.DayOfWeek+1;
			if(openTimes.ContainsKey(pWeek))
			{
				// On an open day this shows the start time, plus a dash and the end time only
				// while the player can still join. That is why m_canJoin must already be set by
				// getData.
				str=string.Format(Localization.Get("Activity_Tip_8"),openTimes[pWeek]+(m_canJoin?"-"+endTimes[pWeek]:string.Empty));
			}
			else
			{
				List<string> names=new List<string> ();
				for(int i=0;i<weeks.Count;i++)
				{
					names.Add(Localization.Get("Activity_Day_"+weeks[i]));
				}
				// On other days it lists the localized names of every open day, joined by a
				// localized separator.
				str=string.Format(Localization.Get("Activity_Tip_4"),string.Join(Localization.Get("script_WinAngmar_desc0"),names.ToArray()));
			}
			m_timeLabel.text = str;
		}
		
		private void getData()
		{
			// Once the player has entered (v_enter), the single daily try is used up, so left
			// times drops to 0 and joining is switched off.
			MU.Scence.Battle.Model.AngmarPanelData data = MU.Scence.Battle.DungeonMgr.GetInstance().V_Model.v_angmarPanelData;
			m_leftTimes=data.v_enter?0:1;
			m_canJoin=!data.v_enter;
			m_isOpen=data.v_open;
			m_reward=data.v_reward;
		}
		
		public void F_Refresh()
		{
			// getData must run first because updateTime and the labels below read the fields it
			// sets.
			getData();
			if(m_dungeonData!=null&&m_activeEvent!=null)
			{
				m_nameLabel.text=m_dungeonData.q_name;
				updateTime();
				// The required level gets a red colour tag when the player's level is below it.
				m_levelLabel.text=m_User.F_GetProperty(MU.Define.EM_Property.LEVEL)<m_activeEvent.q_level?"[ff0000]"+m_activeEvent.q_level:string.Empty+m_activeEvent.q_level;
				m_descLabel.text=m_activeEvent.q_desc;
				// Shows 1/1 before entry and a red 0/1 after it.
				m_numLabel.text=(m_leftTimes>0?m_leftTimes+string.Empty:"[ff0000]"+m_leftTimes)+"/1";
				m_fightBtn.isEnabled=m_canJoin;
				m_fightBtnLabel.text=Localization.Get("design_WinAngmarAward_Text2");
				// The award button stays clickable while a reward is pending or before entry; in
				// the latter case onAwardClick only shows a tip.
				m_awardBtn.isEnabled=m_reward || m_canJoin;
				m_awardEffect.SetActive(m_reward);
			}
			createItems();
		}
		
		/// <summary>
		/// Runs the entry checks in this order: the current map has zones, the player is dead, the
		/// level is below the activity's q_level, the activity is not open. The first failing check
		/// shows its system message, if one is configured, and returns false, so at most one tip
		/// appears.
		/// </summary>
		private bool CommonPreCheckEnterDungeon() {
			CMap map = DBMgr.GetInstance().V_MapConfigDB.F_GetMapInfo (SceneMgr.GetInstance().V_CurrentMapId);
			if (map != null && map.q_map_zones > 0) 
			{
				CSystemmessage pMessage=DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(117003);
	            if (pMessage != null) {
	                Core.Panel.UIManager.GetInstance().F_ShowTips(Define.EM_TipsType.SystemTips, new object[] { pMessage.q_system_message
					}, false, true);
				}
				return false;
			}
			if (m_UserView.F_IsDead())
			{
				CSystemmessage pMessage=DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(117001);
	            if (pMessage != null) {
					Core.Panel.UIManager.GetInstance().F_ShowTips(Define.EM_TipsType.SystemTips, new object[] { pMessage.q_system_message
					}, false, true);
				}
				return false;
			}
			if (m_dungeonData != null && (m_User.F_GetProperty( Define.EM_Property.LEVEL)<m_activeEvent.q_level))
			{
                CSystemmessage pMessage = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(117018);
				if (pMessage != null) {
					Core.Panel.UIManager.GetInstance().F_ShowTips(Define.EM_TipsType.SystemTips, new object[] { 
						pMessage.q_system_message
					}, false, true);
				}
				return false;
			}
			if (!m_isOpen)
			{
                CSystemmessage pMessage = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(148007);
				if (pMessage != null) {
					Core.Panel.UIManager.GetInstance().F_ShowTips(Define.EM_TipsType.SystemTips, new object[] { 
						pMessage.q_system_message
					}, false, true);
				}
				return false;
			}
			return true;
		}
		
		private void onAwardClick()
		{
			// Before entry, pressing award only shows a localized tip; after entry, the request
			// goes to the server.
			if(m_canJoin)
			{
				
				string str = Localization.Get("design_WinAngmarDone_Text9");
				object[] objs=new object[]{str};
                Core.Panel.UIManager.GetInstance().F_ShowTips(Define.EM_TipsType.SystemTips, objs, false, true);
			}
			else
			{
				MU.Scence.Battle.DungeonMgr.GetInstance().V_NetLogic.F_ReqAnmgarAward();
			}
		}
		
		private void onFightClick()
		{
			if(CommonPreCheckEnterDungeon())
			{
				MU.Scence.Battle.DungeonMgr.GetInstance().V_NetLogic.F_ReqEnterDungeon(m_dungeonData.q_dungeonid, 0);
			}
		}
		
		protected override void Start() 
		{
			// Handlers are attached once here. The model binding makes every UpdateAngmarPanel
			// event rerun F_Refresh, and OnDestroy removes that binding.
			EventDelegate.Add(m_fightBtn.onClick, new EventDelegate.Callback(onFightClick));
			EventDelegate.Add(m_awardBtn.onClick, new EventDelegate.Callback(onAwardClick));
			base.Start();
			Init(MU.Scence.Battle.DungeonMgr.GetInstance().V_Model);
			BindModel(Define.EM_DungeonEventType.UpdateAngmarPanel,updatePanel);
		}
		
		void updatePanel (params object[] para)
		{
			F_Refresh();
		}
		
		protected override void OnDestroy() {
			UnBindModel(Define.EM_DungeonEventType.UpdateAngmarPanel,updatePanel);
			base.OnDestroy();
		}
		
		public override bool F_CheckCanOpen() {
			// Plays the second-level window effect and always allows the window to open.
			this.ShowSecondLevelWindowEffect();
			return true;
		}
		
		public override Define.EM_WinType F_GetWinType() {
			return Define.EM_WinType.WinAngmar;
		}
	}
}

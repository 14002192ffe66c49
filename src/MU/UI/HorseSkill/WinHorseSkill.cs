/*
 * Shows every configured horse skill in pages of six. Learned skills use their learned data.
 * Unlearned skills are marked locked when the horse's level is below the required level. Start
 * binds bag and skill events, builds the list and selects a default item. Selecting an item calls
 * back into F_OnSkillItemClick, which stores the current skill and updates the cost book icon and
 * owned/needed count. The study button requests learning for that skill. Skill update events
 * refresh and reselect the item, and new-skill events show a floating panel. Closing broadcasts a
 * horse info change.
 */
using System;
using System.Collections.Generic;
using static Core.MVC.Notifier;
using Core.Panel;
using MU.Base.DB;
using MU.Bag;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence;
using MU.Scence.Battle;
using MU.Skill;
using MU.Tool;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.HorseSkill
{
	public class WinHorseSkill : BaseWindow
	{
		[SerializeField]
		private UILabel m_learnBtnLabel;
		[SerializeField]
		private UIButton m_learnBtnListener;
		[SerializeField]
		private UILabel m_unlockSkillNumLabel;
		[SerializeField]
		private PanelHorseSkillBase m_skillPanel;
		[SerializeField]
		private UISprite m_bookSprite;
		[SerializeField]
		private UILabel m_bookNumLabel;
		[SerializeField]
		private GameObject m_ButtomObj;
		[SerializeField]
		private ItemIconBase m_Item;
		/// <summary>
		/// InitSkillList uses the literal 6 for page size, matching this constant.
		/// </summary>
		private const int m_pageCapacity = 6;
		private CBaseHorse m_curHorseInfo;
		private int m_TotalSkillNum;
		private CBaseHorseSkill m_CurSelectSkill;
		private CItem m_CurItem;
		private UIButton m_ItemBtn;
		/// <summary>
		/// -1 marks that no default selection or target page has been chosen yet. InitSkillList
		/// fills both.
		/// </summary>
		private int m_DefaultSelectId = -1;
		private int m_SpIndex = -1;
		public override bool F_CheckCanOpen()
		{
			return true;
		}
		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinHorseSkill;
		}
		protected override void Awake()
		{
			base.Awake();
			// The UIButton is cached in Awake so Start can attach OnClickItem to it.
			this.m_ItemBtn = this.m_Item.GetComponent<UIButton>();
		}
		protected override void Start()
		{
			this.Init(BagMgr.GetInstance().V_BagModel);
			this.BindModel(EM_BagEventType.AddBagItem, new StandardDelegate(this.OnChangeItemMessage));
			this.BindModel(EM_BagEventType.ChangeBagItem, new StandardDelegate(this.OnChangeItemMessage));
			// Event names are the enum values' ToString results. OnDestroy removes the handlers
			// under the same names.
			EventMgr.GetInstance().AddEventHandler(EM_SkillEvent.UpdateHorseSkill.ToString(), new StandardDelegate(this.OnHorseSkillChange));
			EventMgr.GetInstance().AddEventHandler(EM_SkillEvent.HasSkillChange.ToString(), new StandardDelegate(this.OnNewLearnSkill));
			this.m_curHorseInfo = BattleMgr.GetInstance().V_UserModel.F_GetHorseInfo();
			EventDelegate.Add(this.CloseBtn.onClick, new EventDelegate.Callback(this.OnClickCloseBtn));
			EventDelegate.Add(this.m_learnBtnListener.onClick, new EventDelegate.Callback(this.OnClickStudyBtn));
			EventDelegate.Add(this.m_ItemBtn.onClick, new EventDelegate.Callback(this.OnClickItem));
			// The skill list is built before base.Start, and it ends by selecting an item, so
			// m_CurSelectSkill is set by then.
			this.InitSkillList();
			base.Start();
		}
		protected override void OnDestroy()
		{
			base.OnDestroy();
			this.UnBindModel(EM_BagEventType.AddBagItem, new StandardDelegate(this.OnChangeItemMessage));
			this.UnBindModel(EM_BagEventType.ChangeBagItem, new StandardDelegate(this.OnChangeItemMessage));
			EventMgr.GetInstance().RemoveEventHandler(EM_SkillEvent.UpdateHorseSkill.ToString(), new StandardDelegate(this.OnHorseSkillChange));
			EventMgr.GetInstance().RemoveEventHandler(EM_SkillEvent.HasSkillChange.ToString(), new StandardDelegate(this.OnNewLearnSkill));
		}
		public override void F_OnCloseToDo()
		{
			base.F_OnCloseToDo();
			// Other listeners on the user model hear about horse changes made while this window
			// was open.
			BattleMgr.GetInstance().V_UserModel.F_BroHorseInfoChange();
		}
		private void OnHorseSkillChange(params object[] args)
		{
			// args[0] is the changed skill's group id. Reselecting it refreshes the detail view
			// and, through the panel, F_OnSkillItemClick.
			CBaseHorseSkill data = SkillMgr.GetInstance().V_SkillModel.F_GetHorseSkillByGroupId((int)args[0]);
			this.m_skillPanel.F_RefreshItem(data);
			this.m_skillPanel.F_SetSelectItem(data);
		}
		private void OnChangeItemMessage(params object[] args)
		{
			// Adding or changing a bag item can alter the owned count, so the cost label is
			// rebuilt.
			this.InitItemInfo();
		}
		private void OnClickItem()
		{
			if (this.m_CurItem != null)
			{
				// The item config is wrapped in a pack item so it can be shown as a display-only
				// tip.
				CPackItem data = new CPackItem(this.m_CurItem);
				UtilTip.F_ShowTip(data, new object[]
				{
					EM_ItemTipType.ItemOnlyShow
				});
			}
		}
		private void OnClickStudyBtn()
		{
			// This sends the group id of whichever skill F_OnSkillItemClick stored last.
			BattleMgr.GetInstance().V_HorseNetLogic.F_ReqHorseSkillStudy(this.m_CurSelectSkill.V_GroupId);
		}
		private void OnNewLearnSkill(params object[] args)
		{
			CBaseHorseSkill cBaseHorseSkill = SkillMgr.GetInstance().V_SkillModel.F_GetHorseSkillByGroupId((int)args[0]);
			object[] param = new object[]
			{
				cBaseHorseSkill
			};
			UIManager.GetInstance().F_ShowFloatingPanel(EM_FloatGroupType.NewSkill, param, false);
		}
		public void F_ShowEff()
		{
			this.m_skillPanel.F_ShowUpEff();
		}
		public void F_OnSkillItemClick(CBaseHorseSkill data)
		{
			// The bottom cost and learn area is shown only while the skill is below its max level.
			this.m_ButtomObj.SetActive(data.V_Lv != data.V_MaxLv);
			this.m_CurSelectSkill = data;
			// InitItemInfo returns the cost item's id, or 0 when the count label is not active.
			// That value is then looked up in the item config.
			int itemId = this.InitItemInfo();
			CItem itemConfig = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(itemId, 0);
			this.m_CurItem = itemConfig;
			if (itemConfig != null && this.m_Item != null)
			{
				string resPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.BagItemIcon, itemConfig.q_item_icon);
				AtlasHelper.GetInstance().F_ChangeImageAtlas(this.m_bookSprite, resPath, false, itemConfig.q_item_icon, null);
			}
		}
		private int InitItemInfo()
		{
			// While the count label is inactive in the hierarchy, no cost string is parsed.
			if (!this.m_bookNumLabel.gameObject.activeInHierarchy)
			{
				return 0;
			}
			// A learned skill shows the next level's cost, and an unlearned one its own config
			// cost. The format is "itemId_count". For example, "1001_3" with 5 owned gives
			// "[00FF00]5/3[-]" in green, while 2 owned would show white.
			string costStr = this.m_CurSelectSkill.V_IsLearn ? this.m_CurSelectSkill.nextCfg.q_item : this.m_CurSelectSkill.cfg.q_item;
			string[] costParts = costStr.Split(new char[]
			{
				'_'
			});
			int itemId = int.Parse(costParts[0]);
			int itemCount = BagMgr.GetInstance().V_BagModel.F_GetItemCount(itemId);
			int needCount = int.Parse(costParts[1]);
			string arg = (itemCount >= needCount) ? "[00FF00]" : "[FFFFFF]";
			this.m_bookNumLabel.text = string.Format("{0}{1}/{2}[-]", arg, itemCount, needCount);
			return itemId;
		}
		private void InitSkillList()
		{
			Dictionary<int, List<int>> dictionary = DBMgr.GetInstance().V_HorseSkillConfigDB.F_GetSkillGroupDic();
			Dictionary<int, CHorseSkill> dictionary2 = DBMgr.GetInstance().V_HorseSkillConfigDB.F_GetAllHorseSkill();
			Dictionary<int, CBaseHorseSkill> dictionary3 = SkillMgr.GetInstance().V_SkillModel.F_GetAllLearnHorseSkill();
			Dictionary<int, CBaseHorseSkill> dictionary4 = new Dictionary<int, CBaseHorseSkill>();
			this.m_skillPanel.F_SetWin(this);
			int unlockedNewCount = 0;
			// Walks every configured skill. A learned skill id reuses the learned object. Any
			// other skill gets a new entry whose lock flag is set when the required level exceeds
			// the horse's level. The first entry per skill id wins.
			using (Dictionary<int, CHorseSkill>.Enumerator enumerator = dictionary2.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					if (dictionary3.ContainsKey(enumerator.Current.Value.q_skill_id))
					{
						if (!dictionary4.ContainsKey(enumerator.Current.Value.q_skill_id))
						{
							dictionary4.Add(enumerator.Current.Value.q_skill_id, dictionary3[enumerator.Current.Value.q_skill_id]);
						}
					}
					else
					{
						if (enumerator.Current.Value != null)
						{
							// q_need_level has the form "index_level". For example, "2_30"
							// compares horse level slot 2 with 30, and a horse at 25 gets a locked
							// entry.
							string[] needLevelParts = enumerator.Current.Value.q_need_level.ToString().Split(new char[]
							{
								'_'
							});
							int levelIndex = int.Parse(needLevelParts[0]);
							int needLevel = int.Parse(needLevelParts[1]);
							int horseLevel = this.m_curHorseInfo.F_GetHorseLevel(levelIndex);
							CBaseHorseSkill cBaseHorseSkill = new CBaseHorseSkill(enumerator.Current.Value, needLevel > horseLevel);
							if (!dictionary4.ContainsKey(enumerator.Current.Value.q_skill_id))
							{
								dictionary4.Add(enumerator.Current.Value.q_skill_id, cBaseHorseSkill);
								if (!cBaseHorseSkill.V_IsLock)
								{
									// Counts unlearned skills the horse already meets the level
									// for. They are added to the learned count in the unlock
									// label.
									unlockedNewCount++;
								}
							}
						}
					}
				}
			}
			int count = dictionary4.Count;
			this.m_TotalSkillNum = DBMgr.GetInstance().V_HorseSkillConfigDB.GetSkillTotalNum();
			if (count < 1)
			{
				return;
			}
			// This is ceiling division into pages of six. For example, 13 skills give 13/6 = 2
			// with a remainder, so 3 pages, while 12 skills give exactly 2.
			int pageCount = (count % 6 == 0) ? (count / 6) : (count / 6 + 1);
			for (int i = 0; i < pageCount; i++)
			{
				this.m_skillPanel.F_CreatePageItem(i);
			}
			List<int> list = new List<int>(dictionary4.Keys);
			Dictionary<int, CBaseHorseSkill> dictionary5 = SkillMgr.GetInstance().V_SkillModel.F_GetNewHorseSkillDic();
			int firstGroupId = -1;
			int pageIdx = -1;
			for (int j = 0; j < list.Count; j++)
			{
				int skillPageIdx = j / 6;
				// The first skill found in the new-skill dictionary fixes both the page to jump to
				// and the default selection. From then on, items created on that page get the lock
				// effect flag.
				if (dictionary5.ContainsKey(list[j]) && this.m_SpIndex == -1)
				{
					this.m_SpIndex = skillPageIdx;
					this.m_DefaultSelectId = dictionary4[list[j]].V_GroupId;
				}
				int groupId = this.m_skillPanel.F_CreateSkillItem(dictionary4[list[j]], skillPageIdx, this.m_SpIndex == skillPageIdx);
				// The first item whose refresh succeeded is remembered with its page as a fallback
				// default.
				if (firstGroupId == -1 && groupId != 0)
				{
					firstGroupId = groupId;
					pageIdx = skillPageIdx;
				}
			}
			this.m_skillPanel.F_RepositionPageGrid();
			// The default falls back in order: newly learned skill, first successful item, then
			// the first list entry. The last case leaves m_SpIndex at -1, so no page jump follows.
			if (this.m_DefaultSelectId == -1)
			{
				if (firstGroupId != -1)
				{
					this.m_DefaultSelectId = firstGroupId;
					this.m_SpIndex = pageIdx;
				}
				else
				{
					this.m_DefaultSelectId = dictionary4[list[0]].V_GroupId;
				}
			}
			this.m_skillPanel.F_SetSelectItem(dictionary4[this.m_DefaultSelectId]);
			// The label shows learned plus reachable unlearned against the configured total. For
			// example, 4 learned and 2 reachable with 20 in total shows "6/20".
			this.SetUnlockSkillText(dictionary3.Count + unlockedNewCount);
			if (this.m_SpIndex != -1)
			{
				// The page jump is deferred by 0.1 s through Invoke instead of running in the
				// middle of this setup.
				base.Invoke("SetPage", 0.1f);
			}
		}
		private void SetPage()
		{
			this.m_skillPanel.F_GoSpecificPage(this.m_SpIndex);
			// CancelInvoke drops any other pending SetPage calls so the jump happens once.
			base.CancelInvoke("SetPage");
		}
		private void SetUnlockSkillText(int unlockedCount)
		{
			this.m_unlockSkillNumLabel.text = unlockedCount + "/" + this.m_TotalSkillNum;
		}
		private void F_SetHorseLayer(int layer)
		{
		}
	}
}

/*
 * Shows one row for each equipped talisman slot on the left and, for the selected slot, its
 * strengthening exp, level, next-level attributes and dust cost on the right. Selecting a slot
 * goes through F_SelectOneSlot, which scrolls the list and calls RefreshRight to redraw everything
 * from the model. Strengthen requests go to the talisman net logic. When a slot-update event
 * arrives, DynamicRefreshStrengthResult stores the new level and exp as an end target, and Update
 * animates the exp bar from the displayed start values up to that target. An optional repeating
 * timer sends requests automatically until the model reports that strengthening is no longer
 * possible.
 */
using System.Collections.Generic;
using UnityEngine;
using Core.Panel;
using MU.Common;
using MU.Data.Net;
using MU.Data.Config;
using Core.Timer;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;

namespace MU.UI.TalismanUI
{
	/// <summary>
	/// 法宝强化窗口
	/// </summary>
	public class WinTalismanStrength : BaseWindow
	{
		[SerializeField]
		GameObject m_StrengthItemTem;

		[SerializeField]
		GameObject m_NotEquipTip;

		[SerializeField]
		TalismanBagItem m_NextLvItemIcon;
		[SerializeField]
		GameObject m_DustObj;
		[SerializeField]
		UILabel m_NeedDust;

		[SerializeField]
		GameObject m_CurLvandNextLv;
		[SerializeField]
		GameObject m_PreAttrs1;
		[SerializeField]
		GameObject m_PreAttrs2;
		[SerializeField]
		GameObject m_ReachMaxObj;

		[SerializeField]
		UISlider m_ExpSlider;
		[SerializeField]
		UILabel m_ExpLbl;

		[SerializeField]
		UIButton m_AutoBtnActive;
        [SerializeField]	
		UILabel m_AutoBtnLbl;
		[SerializeField]
		GameObject m_AutoBtnDisactive;

		[SerializeField]
		UIButton m_StrengthBtnActive;
		[SerializeField]
		GameObject m_StrengthBtnDisactive;

		[SerializeField]
		UIPlayAnimation m_BeginStrengthEff;
		[SerializeField]
		UIPlayAnimation m_StrengthLvUpEff;

		/// <summary>
		/// True when the selected slot is at max strengthening level, or when no slot is selected.
		/// During the animation it is recomputed for the level being shown.
		/// </summary>
		bool m_IsFullLv = false;

		/// <summary>
		/// A value of -1 means no slot is selected, and most methods return early on it.
		/// </summary>
		int m_SelectedSlot = -1;
		/// <summary>
		/// The level and exp the animation is currently showing. Update moves them toward
		/// m_EndStrenLv and m_EndKnack.
		/// </summary>
		int m_StartStrenLv = 0;
		float m_StartKnack = 0;

		/// <summary>
		/// The slot's real level and exp, taken from the latest slot-update event.
		/// </summary>
		int m_EndStrenLv = 0;
		float m_EndKnack = 0;

		/// <summary>
		/// While true, Update runs the exp-bar animation. ClearGrowData stops it.
		/// </summary>
		bool m_ShowGrow = false;

		/// <summary>
		/// Slider fraction added per second of accumulated time, so 2.0 fills a whole bar in about
		/// half a second.
		/// </summary>
		float m_StepCnt = 2.0f;

		/// <summary>
		/// Maps each equipped slot index to its instantiated row. Empty slots have no entry.
		/// </summary>
		Dictionary<int, Transform> m_SlotsList = new Dictionary<int, Transform>();

		/// <summary>
		/// Id of the auto-strengthen timer, where 0 means no timer is running.
		/// </summary>
		uint m_AutoStrengthTimer = 0;
		/// <summary>
		/// Config cached for level lastGetStrenInfoLv, so RefreshKnackByTemLv only queries the DB
		/// when the animated level changes.
		/// </summary>
		CTalismanStrength nextStrengthInfo;

		/// <summary>
		/// Exp required at the end level. It is the divisor that turns exp into a slider fraction.
		/// </summary>
		int m_CurLvUpLvKnack = 1;

		int lastGetStrenInfoLv = -1;


		public WinTalismanStrength()
		{

		}

		public override EM_WinType F_GetWinType ()
		{
			return EM_WinType.WinTalismanStrength;
		}
		/// <summary>
		/// Plays the open effect and never refuses to open.
		/// </summary>
		public override bool F_CheckCanOpen ()
		{
			ShowSecondLevelWindowEffect ();
			return true;
		}

		/// <summary>
		/// The model is initialised before events are bound. InitRight runs with no slot selected,
		/// so the right side first shows its empty state, and InitLeft then marks a row as
		/// selected.
		/// </summary>
		protected override void Awake ()
		{
			base.Awake ();

			Init(TalismanMgr.GetInstance().V_Model); 
			BindModel(EM_TalismanEvent.TalismanSlotUpdate, DynamicRefreshStrengthResult);
			BindModel(EM_TalismanEvent.TalismanDustUpdate, OnDustChange);

			InitRight ();
			InitLeft ();

			EventDelegate.Add(m_StrengthBtnActive.onClick, ClickStrengthBtn);
			EventDelegate.Add(m_AutoBtnActive.onClick, ClickAutoStrengthBtn);
		}

		/// <summary>
		/// Deleting the timer stops AutoStrengthTimer from firing for a destroyed window.
		/// </summary>
		protected override void OnDestroy ()
		{
			base.OnDestroy ();
			if (m_AutoStrengthTimer > 0)
			{
				TimerHeap.DelTimer (m_AutoStrengthTimer);
				m_AutoStrengthTimer = 0;
			}
			m_SlotsList.Clear();
		}

		/// <summary>
		/// Rows count as 118 units high for centering. For example, 5 rows give a content height of
		/// 590, which CenterOnTransform uses to clamp the scroll.
		/// </summary>
		public void F_SelectOneSlot(int slot)
		{
			m_SelectedSlot = slot;

			Transform tran = null;
            if (m_SlotsList.TryGetValue(slot,out tran))
			{
				// The rows share the template's parent, and the scroll view sits two levels above
				// the template.
				UIScrollView scrollView = m_StrengthItemTem.transform.parent.parent.GetComponent<UIScrollView>();
				float contentHeight = m_SlotsList.Count * 118f;
				CenterOnTransform(tran, scrollView, 127f, contentHeight);
			}

			RefreshRight ();
		}

		/// <summary>
		/// Builds rows only for holes that are available and hold a talisman with id &gt; 0. A slot
		/// preselected in the model wins over the first equipped one. For example, if holes 1 and 3
		/// are equipped and 3 is preselected, rows "1" and "3" sit at y 0 and -117, and row 3 is
		/// selected.
		/// </summary>
		void InitLeft()
		{
			List<TalismanHole> holelist = TalismanMgr.GetInstance().V_Model.V_TalismanSlot;
			bool selected = false;
			int index = 0;

			int preSlot = TalismanMgr.GetInstance().V_Model.V_PreSelectStrengthSlot;
			int firstEquipedSlot = -1;
			m_SlotsList.Clear();

			// The preselection is used once and then cleared, so the next open defaults to the
			// first equipped slot.
			TalismanMgr.GetInstance().V_Model.V_PreSelectStrengthSlot = -1;

			for (int i=0; i<holelist.Count; ++i)
			{
				TalismanHole hole = holelist[i];
				if (hole.available && hole.talisman.id>0)
				{
					if (firstEquipedSlot < 0)
					{
						firstEquipedSlot = i;
					}
					if (preSlot == i)
					{
						firstEquipedSlot = i;
					}
					GameObject go = GameObject.Instantiate(m_StrengthItemTem);
					go.transform.parent = m_StrengthItemTem.transform.parent;
					go.name = (i).ToString();

					go.transform.localScale = Vector3.one;
					go.transform.localPosition = new Vector3(0, (-117-0)*index, 0);

					go.SetActive (true);
					TalismanStrengthItemView itemView = go.GetComponent<TalismanStrengthItemView>();
					itemView.F_SetParent (this);
					itemView.F_RefreshData (i, hole.talisman, false);

					selected = true;

					m_SlotsList.Add (i, go.transform);
					index ++;
				}
			}

			// The template is hidden after cloning so it never shows as a row. Each clone was
			// activated on its own.
			m_StrengthItemTem.SetActive (false);

			if (selected == true)
			{
				m_NotEquipTip.SetActive (false);
				if (firstEquipedSlot >= 0)
				{
					TalismanStrengthItemView itemView = m_SlotsList[firstEquipedSlot].GetComponent<TalismanStrengthItemView>();
					itemView.F_SelectItem(true);
				}
			}
			else
			{
				m_NotEquipTip.SetActive(true);
			}
		}

		void InitRight()
		{
			m_NextLvItemIcon.SelectCallBack = SelectItemCallBack;
			RefreshRight ();
		}

		/// <summary>
		/// Finds the target's offset from the panel centre in panel-local space and drops any axis
		/// the scroll view cannot move along. It then keeps y between topLimit and topLimit +
		/// (totalHeight − clip height) and springs the panel there. For example, a total of 590
		/// with a clip of 400 clamps y to 127..317. If the content is shorter than the clip, only
		/// the lower bound applies.
		/// </summary>
		private void CenterOnTransform (Transform target, UIScrollView mScrollView, float topLimit, float totalHeight)
		{
			if (target != null && mScrollView != null && mScrollView.panel != null)
			{
				Vector3[] corners = mScrollView.panel.worldCorners;
				Vector3 panelCenterNeeded = (corners[2] + corners[0]) * 0.5f;
				Transform panelCenterTrans = mScrollView.panel.cachedTransform;
				
				Vector3 worldTarget = target.position;
				Vector3 targetPositionInPanel = panelCenterTrans.InverseTransformPoint(worldTarget);
				Vector3 worldNeededInPanel = panelCenterTrans.InverseTransformPoint(panelCenterNeeded);
				Vector3 newLocalPos = targetPositionInPanel - worldNeededInPanel;
				
				if (!mScrollView.canMoveHorizontally)
				{
					newLocalPos.x = 0;
				}
				
				if (!mScrollView.canMoveVertically)
				{
					newLocalPos.y = 0;
				}
				
				newLocalPos.z = 0;

				Vector3 pos = panelCenterTrans.localPosition - newLocalPos;
				float maxHeight = totalHeight - mScrollView.panel.baseClipRegion.w;
				if (pos.y < topLimit)
				{
					pos.y = topLimit;
				}
				if (maxHeight > 0 && (pos.y - topLimit) > maxHeight)
				{
					pos.y = maxHeight + topLimit;
				}
                SpringPanel.Begin(mScrollView.panel.cachedGameObject, pos, 8f);
			}
		}

		/// <summary>
		/// Reloads the selected slot's real state and redraws every right-side part. The -1
		/// arguments mean "use the slot's real level". It also stops any running animation and
		/// cancels auto-strengthening, so a new selection never goes on from the old one.
		/// </summary>
		void RefreshRight()
		{
			if (m_SelectedSlot == -1)
			{
				m_StartStrenLv = 0;
				m_IsFullLv = true;
			}
			else
			{
				TalismanHole hole = TalismanMgr.GetInstance().V_Model.F_GetOneSlotInfo(m_SelectedSlot);
				m_StartStrenLv = hole.level;
				m_StartKnack = hole.exp;
				m_IsFullLv = TalismanMgr.GetInstance().V_Model.F_IsMaxStrengthLv(m_SelectedSlot, m_StartStrenLv);
			}

			RefreshKnack ();
			RefreshShowLv (-1);
			RefreshAttribute (-1);

			ClearGrowData ();

			ResetAutoTimer ();
			OnDustChange ();
		}

		/// <summary>
		/// Besides stopping the animation, this drops the cached config so the next lookup reads
		/// fresh data.
		/// </summary>
		void ClearGrowData()
		{
			m_ShowGrow = false;

			nextStrengthInfo = null;
			lastGetStrenInfoLv = -1;
			accumulaTime = 0;
		}

		/// <summary>
		/// Config keys are "(slot+1)_level", so slot 0 at level 5 reads "1_5". The label shows the
		/// slider fraction times the required exp: a value of 0.5 with q_exp 200 shows "100 /200".
		/// </summary>
		void RefreshKnackByTemLv(int iLv)
		{
			if (m_SelectedSlot < 0)
				return;
			
			if (nextStrengthInfo == null || lastGetStrenInfoLv != iLv) {
				nextStrengthInfo = DBMgr.GetInstance ().V_TalismanDB.F_GetTalismanStrength ((m_SelectedSlot + 1) + "_" + iLv);
				lastGetStrenInfoLv = iLv;
			}
			if (!m_IsFullLv) {
				m_ExpLbl.text = string.Format ("{0} /{1}", (int)(m_ExpSlider.value * nextStrengthInfo.q_exp), nextStrengthInfo.q_exp);
			}
		}

        /// <summary>
        /// Shows the attributes for level lv and lv+1, with -1 meaning the real level. An attribute
        /// is shown only if both levels list it. The first entry goes to m_PreAttrs1, and every
        /// later entry goes to m_PreAttrs2, so a third entry overwrites the second.
        /// </summary>
        void RefreshAttribute(int iLv=-1)
        {
            if (m_SelectedSlot < 0)
            {
                m_PreAttrs1.SetActive(false);
                m_PreAttrs2.SetActive(false);
                m_CurLvandNextLv.SetActive(false);
                m_ReachMaxObj.SetActive(false);
                return;
            }
            TalismanHole info = TalismanMgr.GetInstance().V_Model.F_GetOneSlotInfo(m_SelectedSlot);
            if (m_IsFullLv)
            {
                m_PreAttrs1.SetActive(false);
                m_PreAttrs2.SetActive(false);
                m_CurLvandNextLv.SetActive(false);
                m_ReachMaxObj.SetActive(true);
                return;
            }
			int lv = iLv == -1 ? info.level : iLv;
			Dictionary<int, int> nexDic = TalismanMgr.GetInstance().V_Model.F_GetNextStrengthAttrs(m_SelectedSlot, lv);
			Dictionary<int, int> nexNexDic = TalismanMgr.GetInstance().V_Model.F_GetNextStrengthAttrs(m_SelectedSlot, lv + 1);
            int pos = 0;
            m_PreAttrs1.SetActive(false);
            m_PreAttrs2.SetActive(false);
            foreach (KeyValuePair<int, int> item in nexDic)
            {
                GameObject go = pos == 0 ? m_PreAttrs1 : m_PreAttrs2;
                int attrID = item.Key;
                int attrValue = item.Value;
                if (nexNexDic.ContainsKey(attrID))
                {
                    string attrstring = null;
                    if (UtilItem.V_TalismanStrengthTxts.TryGetValue(attrID, out attrstring))
                    {
                        go.transform.Find("text").GetComponent<UILabel>().text = attrstring;
                    }
                    go.transform.Find("now").GetComponent<UILabel>().text = attrValue.ToString();
                    go.transform.Find("next").GetComponent<UILabel>().text = nexNexDic[attrID].ToString();
                    go.SetActive(true);
                }

                ++pos;
            }

            // The current/next level labels use the slot's real level, not lv.
            m_CurLvandNextLv.transform.Find("now").GetComponent<UILabel>().text = info.level.ToString();
            m_CurLvandNextLv.transform.Find("next").GetComponent<UILabel>().text = (info.level + 1).ToString();
            m_CurLvandNextLv.SetActive(true);
            m_ReachMaxObj.SetActive(false);
        }

        /// <summary>
        /// Sets the item icon to the needed level (lv+1) and shows the dust cost from the config
        /// for lv. The first colour tag marks owned dust below the cost, the second the normal
        /// case. At max level the icon shows the talisman with -1 and the dust line is hidden.
        /// </summary>
        void RefreshShowLv(int iLv=-1)
		{
            if (m_SelectedSlot < 0)
            {
                m_NextLvItemIcon.F_Init(null, -1);
                m_DustObj.SetActive(false);
                return;
            }
            TalismanHole info = TalismanMgr.GetInstance().V_Model.F_GetOneSlotInfo(m_SelectedSlot);
            if (m_IsFullLv)
            {
                m_DustObj.SetActive(false);
                m_NextLvItemIcon.F_Init(info.talisman, -1);
                return;
            }

			int lv = iLv == -1 ? info.level : iLv;
			int needLv = lv + 1;
            CTalismanStrength nextStrength = DBMgr.GetInstance().V_TalismanDB.F_GetTalismanStrength((m_SelectedSlot + 1) + "_" + lv);
            m_NextLvItemIcon.F_Init(info.talisman, needLv);
            m_DustObj.SetActive(true);

            if (nextStrength != null)
            {
                long dust = nextStrength.q_streng_exp;
                long totalDust = TalismanMgr.GetInstance().V_Model.V_Dust;
                if (dust > totalDust)
                {
                    m_NeedDust.text = "[ff0005ff]" + MU.Common.Util.getShowStringByNum(totalDust) + "/" + MU.Common.Util.getShowStringByNum(dust);
                }
                else
                {
                    m_NeedDust.text = "[ffffffff]" + MU.Common.Util.getShowStringByNum(totalDust) + "/" + MU.Common.Util.getShowStringByNum(dust);
                }
            }
        }

        /// <summary>
        /// At max level it shows the localised text filled with the exp and a full bar. Otherwise
        /// it shows exp/required and the matching fraction.
        /// </summary>
        void RefreshKnack()
        {
            if (m_SelectedSlot < 0)
            {
                m_ExpLbl.text = "0/0";
                m_ExpSlider.value = 0;
                return;
            }
            TalismanHole info = TalismanMgr.GetInstance().V_Model.F_GetOneSlotInfo(m_SelectedSlot);
            if (info != null)
            {
                if (m_IsFullLv)
                {
                    m_ExpLbl.text = string.Format(Localization.Get("design_talisman_tip3"), info.exp);
                    m_ExpSlider.value = 1f;
                    return;
                }
                CTalismanStrength nextStrength = DBMgr.GetInstance().V_TalismanDB.F_GetTalismanStrength((m_SelectedSlot + 1) + "_" + info.level);
                if (nextStrength != null)
                {
                    m_ExpLbl.text = info.exp + "/" + nextStrength.q_exp;
                    m_ExpSlider.value = (float)info.exp / nextStrength.q_exp;
                }
            }
        }

        /// <summary>
        /// args[0] is the updated slot, and updates for other slots are ignored. If an animation is
        /// still running, the display first jumps to the previous target, so results that arrive in
        /// quick succession chain instead of overlapping. The new real values then become the
        /// target. If nothing changed, no animation starts.
        /// </summary>
        void DynamicRefreshStrengthResult(params object[] args)
        {
            int slot = (int)args[0];
            if (slot != m_SelectedSlot || m_SelectedSlot == -1)
                return;

            if (m_ShowGrow == true)
            {
                m_StartKnack = m_EndKnack;
                m_StartStrenLv = m_EndStrenLv;
                m_ExpSlider.value = (m_StartKnack/m_CurLvUpLvKnack);
                RefreshKnackByTemLv (m_StartStrenLv);
                RefreshAttribute (m_StartStrenLv);
                RefreshShowLv (m_StartStrenLv);
            }

            TalismanHole hole = TalismanMgr.GetInstance ().V_Model.F_GetOneSlotInfo (slot);
            m_EndKnack = hole.exp;
            m_EndStrenLv = hole.level;

            CTalismanStrength nextStrength = DBMgr.GetInstance().V_TalismanDB
                .F_GetTalismanStrength((slot+1)+"_"+m_EndStrenLv);
        
            // The required exp is taken at the end level. Update uses it for the exp phase, where
            // start and end levels match.
            m_CurLvUpLvKnack = nextStrength.q_exp;

            if (m_EndStrenLv == m_StartStrenLv && m_EndKnack == m_StartKnack) {
				return;
			}
				
            m_ShowGrow = true;

            m_BeginStrengthEff.Play (true, false);
		}

		/// <summary>
		/// Opens the tip window in show-only mode for the talisman drawn at customLv.
		/// </summary>
		private void SelectItemCallBack(Talisman info, int customLv)
		{
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinTalismanTip, true, (BaseWindow view)=>{
				WinTalismanTip tip = view as WinTalismanTip;
				if (tip != null)
				{
					tip.F_Refreh(info, EM_TalismanTipType.OnlyShow, customLv);
				}
			}, true, false);
		}

		/// <summary>
		/// Frame time gathered since the last animation step.
		/// </summary>
		float accumulaTime = 0;
		/// <summary>
		/// Steps the animation at most about every 0.05 s, scaled by the gathered time. In the
		/// level phase the bar grows by time×2, for example +0.1 per 0.05 s step. Above 0.99 it
		/// wraps to 0 and the shown level rises, along with its attributes, icon and effect. In the
		/// exp phase, exp grows toward the target and is clamped to it. The finishing branch, or
		/// reaching max level, clears the animation and shows the real values.
		/// </summary>
		void Update()
		{
			if (m_ShowGrow == true)
			{
				accumulaTime += UnityEngine.Time.deltaTime;
				if (accumulaTime < 0.05f)
					return;

				if (m_StartStrenLv < m_EndStrenLv)
				{
					m_ExpSlider.value += accumulaTime*m_StepCnt;
					RefreshKnackByTemLv(m_StartStrenLv);

					if (m_ExpSlider.value > 0.99f)
					{
						m_ExpSlider.value = 0f;
						++m_StartStrenLv;								
                        m_IsFullLv = TalismanMgr.GetInstance().V_Model.F_IsMaxStrengthLv(m_SelectedSlot, m_StartStrenLv);

                        RefreshKnackByTemLv(m_StartStrenLv);
                        RefreshAttribute(m_StartStrenLv);
                        RefreshShowLv(m_StartStrenLv);
                        m_StrengthLvUpEff.Play(true, false);
                    }
				}
				else if (m_StartStrenLv == m_EndStrenLv)
				{
					if (m_IsFullLv)
					{
						ClearGrowData();
						RefreshKnack();
					}
					else if (m_StartKnack < m_EndKnack)
					{
						m_StartKnack += accumulaTime*m_StepCnt*m_CurLvUpLvKnack;
						if (m_StartKnack >= m_EndKnack)
                            m_StartKnack = m_EndKnack;
                        m_ExpSlider.value = m_StartKnack / m_CurLvUpLvKnack;
					}
                    else
                    {
						m_StartKnack = m_EndKnack;
						m_ExpSlider.value = (m_StartKnack/m_CurLvUpLvKnack);
						ClearGrowData();
						RefreshKnack();
					}
				}
				accumulaTime = 0;
			}
		}

		/// <summary>
		/// Checks in order: a slot is selected, the hole exists, it is not at max level (message
		/// tip), the config exists, and there is enough dust (message tip). Only then does it send
		/// the request. The visible result comes later through the slot-update event.
		/// </summary>
		void ClickStrengthBtn()
		{
			if (m_SelectedSlot == -1)
				return;
			TalismanHole hole = TalismanMgr.GetInstance ().V_Model.F_GetOneSlotInfo (m_SelectedSlot);
			if (hole == null)
				return;
			
			if (TalismanMgr.GetInstance().V_Model.F_IsMaxStrengthLv(m_SelectedSlot, hole.level))
			{
				UIManager.GetInstance().F_ShowSystemMsgTips(70006);
				return;
			}

            CTalismanStrength nextStrength = DBMgr.GetInstance ().V_TalismanDB.F_GetTalismanStrength ((m_SelectedSlot + 1) + "_" + hole.level);
            if (nextStrength == null)
            {
                return;
            }
            long dust = nextStrength.q_streng_exp;
            long curTotalDust = TalismanMgr.GetInstance().V_Model.V_Dust;

            if (dust > curTotalDust)
            {
                UIManager.GetInstance().F_ShowSystemMsgTips(70007);
                return;
            }

			TalismanMgr.GetInstance().V_NetLogic.F_ReqEnhanceTalisman (m_SelectedSlot);
		}

		/// <summary>
		/// !this uses Unity's destroyed-object check, so a tick after destruction does nothing.
		/// Each tick sends one request while the model allows it, and otherwise the timer stops.
		/// </summary>
		void AutoStrengthTimer()
		{	
			if (!this || this.gameObject==null)
				return;

			if (m_SelectedSlot == -1)
				return;
			
			if (CanAutoStrength())
				TalismanMgr.GetInstance().V_NetLogic.F_ReqEnhanceTalisman (m_SelectedSlot);
			else
				ResetAutoTimer();
		}

		bool CanAutoStrength()
		{
			if (m_SelectedSlot == -1)
				return false;

			return TalismanMgr.GetInstance().V_Model.F_CanStrength(m_SelectedSlot);
		}

		/// <summary>
		/// Cancels the timer and restores the auto button's idle label. The button is enabled only
		/// while CanAutoStrength holds. Selection changes, dust changes and the toggle all pass
		/// through here.
		/// </summary>
		void ResetAutoTimer()
		{
			if (m_AutoStrengthTimer > 0)
			{
				TimerHeap.DelTimer (m_AutoStrengthTimer);
				m_AutoStrengthTimer = 0;
			}

			if (this == null || this.gameObject == null)
				return;
			
			if (m_AutoBtnLbl != null)
			{
				m_AutoBtnLbl.text = Localization.Get("design_talisman_tip4");
			}
			bool dustEnough = CanAutoStrength();
			if (m_AutoBtnDisactive != null)
			{
				m_AutoBtnDisactive.gameObject.SetActive(!dustEnough);
			}
			if (m_AutoBtnActive != null)
			{
				m_AutoBtnActive.enabled = dustEnough;
			}
		}

		/// <summary>
		/// Works as a toggle: a running timer is stopped, and otherwise a repeating timer starts if
		/// strengthening is possible.
		/// </summary>
		void ClickAutoStrengthBtn()
		{
			if (m_AutoStrengthTimer > 0)
			{
				ResetAutoTimer();
				return;
			}
			if (CanAutoStrength())
			{
				m_AutoBtnLbl.text = Localization.Get("design_talisman_tip5");
				m_AutoStrengthTimer = TimerHeap.AddTimer(0, 300, AutoStrengthTimer);
			}
			else
			{
				ResetAutoTimer();
			}
		}

		/// <summary>
		/// Runs when the dust count changes. When strengthening is not possible it disables the
		/// strengthen button and stops auto mode.
		/// </summary>
		void OnDustChange (params object[] args)
		{
			if (m_SelectedSlot < 0)
				return;

			if (CanAutoStrength())
			{
				m_StrengthBtnDisactive.SetActive(false);
				m_StrengthBtnActive.enabled = true;
			}
			else
			{
				m_StrengthBtnDisactive.SetActive(true);
				m_StrengthBtnActive.enabled = false;

				ResetAutoTimer();
			}
			
			if (m_IsFullLv)
				return;

            // Uses the displayed level, which during the animation can lag behind the real level,
            // so the cost matches what is shown.
            int lv = m_StartStrenLv;
            CTalismanStrength nextStrength = DBMgr.GetInstance().V_TalismanDB.F_GetTalismanStrength((m_SelectedSlot + 1) + "_" + lv);
            if (nextStrength != null)
            {
                long dust = nextStrength.q_streng_exp;
                long curTotalDust = TalismanMgr.GetInstance().V_Model.V_Dust;
                if (dust > curTotalDust)
                {
                    m_NeedDust.text = "[ff0005ff]" + MU.Common.Util.getShowStringByNum(curTotalDust) + "/" + MU.Common.Util.getShowStringByNum(dust);
                }
                else
                {
                    m_NeedDust.text = "[ffffffff]" + MU.Common.Util.getShowStringByNum(curTotalDust) + "/" + MU.Common.Util.getShowStringByNum(dust);
                }
            }
        }
	}
}

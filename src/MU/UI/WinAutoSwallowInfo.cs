/*
 * Shows a summary of auto-swallow results received as ResAutoSwallowInfoMessage entries. It
 * displays how much equipment was consumed and how much experience was gained. When levels were
 * gained, it also shows the added attack range and the level before and after. Messages either
 * replace the stored list or are appended one at a time, and every refresh recomputes all totals
 * from the whole list. The current level is read from the local user's eudemon view through the
 * battle manager.
 */
using System.Collections.Generic;
using UnityEngine;
using MU.Define;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using MU.Data.Net;

namespace MU.UI
{
    public class WinAutoSwallowInfo : Core.Panel.BaseWindow
    {
        [SerializeField]
        private UILabel m_Count;

        [SerializeField]
        private UILabel m_LblExp;

        [SerializeField]
        private UILabel m_LblBelmeza;

        [SerializeField]
        private UILabel m_LblLastLv;

        [SerializeField]
        private UILabel m_LblCurLv;

        /// <summary>
        /// Collects messages for the single-message overload; the list overload replaces it.
        /// </summary>
        private List<ResAutoSwallowInfoMessage> m_listAutoSwallowInfo = new List<ResAutoSwallowInfoMessage>();

        protected override void Start()
        {
            base.Start();
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public void Close()
        {
            this.OnClickCloseBtn();
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinAutoSwallowInfo;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public void F_RefreshShow(List<ResAutoSwallowInfoMessage> listAutoSwallowInfo)
        {
            // Stores the caller's list itself rather than a copy, so later single messages are
            // appended to that same list.
            m_listAutoSwallowInfo = listAutoSwallowInfo;
            int _equipCount = 0;
            long _addExp = 0;
            int _addBelmezaMin = 0;
            int _addBelmezaMax = 0;
            int _lvCount = 0;
            foreach (var item in listAutoSwallowInfo)
            {
                _equipCount = _equipCount + item.equipSize;
                _addExp = _addExp + item.addExp;
                _addBelmezaMin = _addBelmezaMin + item.addAttackMin;
                _addBelmezaMax = _addBelmezaMax + item.addAttackMax;
                _lvCount = _lvCount + item.addLevel;
            }
            m_Count.text = _equipCount.ToString();
            m_LblExp.text = _addExp.ToString();
            // The level and attack rows appear only when at least one level was gained. With an
            // empty list every total is zero and the rows are hidden.
            if (_lvCount > 0)
            {
                m_LblBelmeza.text = string.Format("{0}-{1}", _addBelmezaMin, _addBelmezaMax);
                EudemonView _eudemonView = (EudemonView)BattleMgr.GetInstance().V_AllViewMgr.V_EudemonListView.F_GetEudemonView(BattleMgr.GetInstance().V_UserModel.V_ID);
                if (_eudemonView != null)
                {
                    int _curLv = _eudemonView.F_GetUserEudemonInfo().V_Lv;
                    // The previous level is the current level minus the levels gained. For
                    // example, a current level of 12 with 3 gained shows 9 and 12.
                    m_LblLastLv.text = (_curLv - _lvCount).ToString();
                    m_LblCurLv.text = _curLv.ToString();
                }

                // The rows are shown even when no eudemon view is found; in that case the level
                // labels keep their earlier text.
                m_LblBelmeza.transform.parent.gameObject.SetActive(true);
                m_LblCurLv.transform.parent.gameObject.SetActive(true);
            }
            else
            {
                m_LblBelmeza.transform.parent.gameObject.SetActive(false);
                m_LblCurLv.transform.parent.gameObject.SetActive(false);
            }
        }

        public void F_RefreshShow(ResAutoSwallowInfoMessage _AutoSwallowInfo)
        {
            // Appends the message and recomputes from all stored messages, so the totals keep
            // growing across calls.
            m_listAutoSwallowInfo.Add(_AutoSwallowInfo);
            F_RefreshShow(m_listAutoSwallowInfo);
        }
    }
}

/*
 * Shows one ingredient a rune recipe needs, with its owned count. The base config m_Cfg must
 * already be set through F_Refresh, because F_SetNeedNum reads m_Cfg.q_id to find the bag rune
 * with the highest q_level among those the model returns for that id. The label then reads
 * "1/need" when such a rune is found and a red "0/need" when none is. A PackRuneChange event whose
 * id matches the config redoes the lookup. Callers read the chosen bag id, the config and the
 * enough flag to build a compound request.
 */
using UnityEngine;
using System.Collections.Generic;
using Core.Panel;
using static Core.MVC.Notifier;
using MU.Data.Config;
using MU.Define;
using MU.Common;
using MU.Manager;
using MU.Base.Rune;
using MU.Scence.Battle;

namespace MU.UI.rune
{
    public class RuneCompoundNeedIcon :RuneCompoundShowIcon
    {

        [SerializeField]
        private UILabel m_NumLabel;//数量

        private int m_NeedNum;//总数量

        private bool m_IsNumEnough;

        private long m_RuneId;//符文背包中的id

        void Start()
        {
            Init(RuneMgr.GetInstance().V_Model);

            BindModel(EM_RuneEventType.PackRuneChange, OnRuneChange);
        }

        /// <summary>
        /// 刷新数量
        /// </summary>
        private void RefreshNum()
        {
            if (null != m_Cfg)
            {
                CRuneDataObj rune = GetMaxLvPackRune(m_Cfg.q_id);
                if (null != rune)
                {
                    // The chosen bag id is what F_GetId hands back to the caller.
                    m_RuneId = rune.V_ID;

                    // At most one rune is chosen, so the owned count is always shown as 1.
                    m_NumLabel.text = string.Format("{0}/{1}", 1, m_NeedNum);

                    // F_Refresh replaces m_Cfg with the found rune's own config, which also
                    // refreshes the icon and name.
                    F_Refresh(rune.V_ModelID);
                    m_IsNumEnough = true;

                    return;
                }                
            }
            //红色的0/1
            m_IsNumEnough = false;
            m_NumLabel.text = string.Format("[ff0000]0[-]/{0}", m_NeedNum);
        }


        private CRuneDataObj GetMaxLvPackRune(int modelId)
        {
            //取出相同modelID 符文
            List<CRuneDataObj>  sameIdLst = RuneMgr.GetInstance().V_Model.F_GetSameTypeRune(modelId);

            CRuneDataObj rune = null;
            // maxLv starts at 0, so only runes with a configured level above 0 can be chosen;
            // levels 2, 5 and 3 pick the level 5 rune, and an empty list returns null.
            int maxLv = 0;
            for (int i = 0; i < sameIdLst.Count; i++)
            {
                CRune cfg = DBMgr.GetInstance().V_RuneConfigDB.F_GetRuneInfo(sameIdLst[i].V_ModelID);

                if (null != cfg)
                {
                    if (cfg.q_level>maxLv)
                    {
                        maxLv = cfg.q_level;
                        rune = sameIdLst[i];
                    }
                }
            }

            return rune;
        }


        public void F_SetNeedNum(int num)
        {
            m_NeedNum = num;
            RefreshNum();
        }

        public long F_GetId()
        {
            return m_RuneId;
        }

        public CRune F_GetRuneCfg()
        {
            return m_Cfg;
        }

        private void OnRuneChange(params object[] args)
        {
            if (args.Length > 0 && null!=m_Cfg)
            {
                // args[0] is read as an int config id and compared with the current config's q_id.
                int rid = (int)args[0];

                if (m_Cfg.q_id == rid)
                {
                    RefreshNum();
                }
            }
        }

        public bool F_IsEnough()
        {
            return m_IsNumEnough;
        }

        public void F_ShowTips()
        {

            if (null != m_Cfg)
            {
                // When ShowCompaItemTip returns true the tip is already handled; otherwise the
                // rune tips window opens and is filled in its load callback.
                if (UtilItem.ShowCompaItemTip(m_Cfg.q_id))
                {
                    return; 
                }
            }

            UIManager.GetInstance().F_ShowWin(EM_WinType.RuneTips, true, delegate(BaseWindow window)
                {
                    RuneTips runeTips = window as RuneTips;

                    if (null != m_Cfg)
                    {
                        runeTips.F_Refreh(m_Cfg);
                        runeTips.transform.localScale = Vector3.one;
                    }
                   
                }, true);
        }

        private void OnClick()
        {
            F_ShowTips();//显示展示界面中的符文
        }

        
    }
}

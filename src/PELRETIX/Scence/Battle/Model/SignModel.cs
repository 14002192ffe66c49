/*
 * Builds the sign-in state from a server SignInfo: it picks the sign round, loads that round's
 * total-reward configs and up to thirty daily configs, wraps each in a SignTotalModel or
 * SignDayModel, counts signed days and decides whether the sign function's operate tip is shown.
 * The lists start empty, so F_InitSign has to run before the index getters return anything.
 * F_ParseItem and F_SplitQVip are static helpers for splitting reward and VIP strings from config.
 */
using System;
using System.Collections.Generic;
using Core.MVC;
using MU.Manager;
using MU.Base.Sign;
using MU.Data.Net;
using MU.Data.Config;
using MU.Scence.Battle.Model;
using MU.Define;
using UnityEngine;

namespace MU.Scence.Battle.Model
{
    public class SignModel : Core.MVC.Model
    {
        private int m_fillSignNum = 0;
        /// <summary>
        /// 每日补签次数
        /// </summary>
        public int V_FillSignNum
        {
            get
            {
                return m_fillSignNum;
            }
        }
        private int m_SignNum = 0;
        /// <summary>
        /// 月签到数
        /// </summary>
        public int V_SignNum
        {
            get
            {
                return m_SignNum;
            }
        }
        private List<SignDayModel> m_SignDayList = new List<SignDayModel>();
        /// <summary>
        /// 每日签到配置
        /// </summary>
        /// <param name="pIndex"></param>
        /// <returns></returns>
        public SignDayModel F_GetSignDayModelByIndex(int pIndex)
        {
            // No range check: pIndex must be below F_GetSignDayModelNum or List throws
            // ArgumentOutOfRangeException.
            return m_SignDayList[pIndex];
        }
        public int F_GetSignDayModelNum()
        {
            return m_SignDayList.Count;
        }

        private List<SignTotalModel> m_SignTotalModelList = new List<SignTotalModel>();
        public SignTotalModel F_GetSignTotalModelByIndex(int pIndex)
        {
            // pIndex must be below F_GetSignTotalModelNum, as for the daily list.
            return m_SignTotalModelList[pIndex];
        }
        public int F_GetSignTotalModelNum()
        {
            return m_SignTotalModelList.Count;
        }
        /// <summary>
        /// Parses underscore-separated entries of model id, count and bind flag; with several
        /// semicolon-separated entries, only the one whose fourth field matches the player's job
        /// group is used, and if none match, an item with model 0, count 0 and bind 0 is returned.
        /// </summary>
        public static ItemInfo F_ParseItem(string str)
        {
            string[] phyInfo = str.Split(';');
            int modelId = 0;
            int itemNum = 0;
            byte isBind = 0;
            if (phyInfo.Length > 1)
            {
                EM_JobType curJob = (EM_JobType)BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.JOB);
                // Rounds the job down to its hundred, e.g. job 203 gives 200.
                int jobRepreIntenger = (int)curJob - (int)curJob % 100;
                // Produces "#200" for that example, which is compared against the fourth field of
                // each entry.
                string selfJobByType = string.Concat("#" + jobRepreIntenger);
                for (int i = 0; i < phyInfo.Length; i++)
                {
                    string[] itemInfo = phyInfo[i].Split('_');
                    if (itemInfo[3] == selfJobByType)
                    {
                        modelId = int.Parse(itemInfo[0]);
                        itemNum = int.Parse(itemInfo[1]);
                        isBind = byte.Parse(itemInfo[2]);
                        break;
                    }
                }
            }
            else
            {
                // A single entry is read directly, and its fourth field is never checked.
                string[] itemInfo = phyInfo[0].Split('_');
                modelId = int.Parse(itemInfo[0]);
                itemNum = int.Parse(itemInfo[1]);
                isBind = byte.Parse(itemInfo[2]);
            }
            ItemInfo itemInfos = new ItemInfo();
            itemInfos.itemModelId = modelId;
            itemInfos.num = itemNum;
            itemInfos.isBind = isBind;
            return itemInfos;
        }
        public void F_InitSign(SignInfo Info)
        {
            m_fillSignNum = Info.fillSignNum;

            int SignId = 0;
            // SignId stays 0 when specialRound is above zero; otherwise it is the round after
            // those completed, e.g. 2 completed rounds give round 3.
            if (Info.specialRound <= 0)
            {
                SignId = Info.completeRounds + 1;
            }

            //月总签到配置初始化
            List<CSignTotal> mSignTotalConfigList = DBMgr.GetInstance().V_SignConfigDB.F_GetSignTotalById(SignId);
            m_SignTotalModelList.Clear();
            for (int i = 0; i < mSignTotalConfigList.Count; i++)
            {
                SignTotalModel mSignTotalModel = new SignTotalModel();
                mSignTotalModel.F_Init(Info, mSignTotalConfigList[i]);
                m_SignTotalModelList.Add(mSignTotalModel);
            }

            //每日签到配置初始化
            int mSignId = 100 * SignId + 1;
            int mSignIdEnd = mSignId + 29;
            List<CSign> mSignConfigList = DBMgr.GetInstance().V_SignConfigDB.F_GetSignById(mSignId, mSignIdEnd);
            m_SignDayList.Clear();
            // The signed-day count is rebuilt from scratch on each init, counting days whose
            // v_bSign is set.
            m_SignNum = 0;
            for (int i = 0; i < mSignConfigList.Count; i++)
            {
                SignDayModel mSignDayModel = new SignDayModel();
                // Each day gets the daily fill-sign count and whether today is already signed.
                mSignDayModel.F_Init(Info, mSignConfigList[i], m_fillSignNum, Info.signedToday>0);

                if (mSignDayModel.v_bSign)
                {
                    m_SignNum++;
                }
                m_SignDayList.Add(mSignDayModel);
            }

            bool bTip = false;
            for (int i = 0; i < m_SignDayList.Count; i++)
            {
                // The tip is shown if any day can be signed now, or can be fill-signed while
                // v_FillGetMoneyNum is zero.
                if (m_SignDayList[i].v_bCanSign || (m_SignDayList[i].v_bFillSign && m_SignDayList[i].v_FillGetMoneyNum==0))
                {
                    bTip = true;
                    break;
                }
            }

            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Sign, bTip);

            // The event is raised after the lists and the tip are updated, so listeners read the
            // new state.
            Refresh(EM_ActivityEvent.SignChange);
        }

        public static string[] F_SplitQVip(string pStr)
        {
            // Empty or null input gives two "0" parts; otherwise the raw underscore split is
            // returned, whose length may differ from two.
            string[] mInfo = new string[2] { "0","0"};
            if (!String.IsNullOrEmpty(pStr))
            {
               mInfo = pStr.Split('_');
            }
            return mInfo;
        }

        /// <summary>
        /// Resets both counters and empties both lists, so the index getters have nothing to return
        /// until F_InitSign runs again.
        /// </summary>
        public void F_Release()
        {
            m_fillSignNum = 0;
            m_SignNum = 0;
            m_SignDayList.Clear();
            m_SignTotalModelList.Clear();
        }
    }
}

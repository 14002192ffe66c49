/*
 * Lists the puppet rewards held in the model: a has-gain or an empty panel is chosen by the list's
 * size, rows are pooled in the grid, and each reward is matched to its config to decide what data
 * its row gets. PuppetGainChange does the whole rebuild, on open and on every PuppetGainChange
 * event, placing normal rewards first and the two special reward types after them. The static
 * F_GetMonstersSet counts the nodes of a XvWuXingZuoBiao or XvWuJinDiXingZuoBiao reward, which
 * this window uses to push later rows lower.
 */
using static Core.MVC.Notifier;
using System;
using UnityEngine;
using Core.Panel;
using MU.Define;
using Core.MVC;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using System.Collections.Generic;
using MU.Data.Net;
using MU.Data.Config;
using MU.Manager;

namespace MU.UI.Puppet
{
    public class WinPuppetGain : BaseWindow
    {
        [SerializeField]
        private UIGrid m_Grid;

        [SerializeField]
        private PuppetGainItem m_ItemTemplate;

        [SerializeField]
        private GameObject m_HasGain;

        [SerializeField]
        private GameObject m_HasNoGain;




        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinPuppetGain;
        }

        public override bool F_CheckCanOpen()
        {
            this.ShowSecondLevelWindowEffect();
            return true;
        }

        protected override void Awake()
        {
            
            base.Awake();
            this.Init(PuppetMgr.GetInstance().V_Model);
            this.BindModel(EM_PuppetEvent.PuppetGainChange, PuppetGainChange);
            PuppetMgr.GetInstance().V_Model.F_ClearSelectSeniorDic();
            // The template is hidden so every clone made from it starts inactive until the display
            // loop activates it.
            this.m_ItemTemplate.gameObject.SetActive(false);
            PuppetGainChange();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            PuppetMgr.GetInstance().V_Model.F_ClearSelectSeniorDic();
            UnBindModel(EM_PuppetEvent.PuppetGainChange, PuppetGainChange);
        }

        private void PuppetGainChange(params object[] param)
        {
            int itemCount = this.m_Grid.transform.childCount;
            List<PuppetRewardUnit> gainList = PuppetMgr.GetInstance().V_Model.V_PuppetReward;
            // With no rewards only the two panels are toggled; the method returns before touching
            // any row.
            if (gainList.Count < 1)
            {
                if (this.m_HasGain.activeSelf)
                {
                    this.m_HasGain.SetActive(false);
                }
                this.m_HasNoGain.SetActive(true);
                return;
            }
            else
            {
                if (!this.m_HasGain.activeSelf)
                {
                    this.m_HasGain.SetActive(true);
                }
                m_HasNoGain.SetActive(false);
            }

            for (int i = itemCount; i < gainList.Count; i++)
            {
                GameObject item = GameObject.Instantiate(this.m_ItemTemplate.gameObject);
                item.transform.parent = this.m_Grid.transform;
                item.name = i.ToString();
                item.transform.localScale = Vector3.one;
                item.transform.localPosition = new Vector3(0, -this.m_Grid.cellHeight * i, 0);
            }
            List<Transform> childList = this.m_Grid.GetChildList();
            // itemCount is the child count before cloning, so only old rows beyond the reward
            // count are hidden, e.g. 6 rows and 4 rewards hide rows 4 and 5.
            for (int i = gainList.Count; i < itemCount; i++)
            {
                childList[i].gameObject.SetActive(false);
            }

            List<int> iOrderNormal = new List<int>();
            List<int> iOrderSpecial = new List<int>();
            // Rewards are split by config type into normal and special index lists; a reward with
            // no config row is logged and left out of both, so it gets no row.
            for (int i = 0; i < gainList.Count; i++)
            {
                CPuppetReward cfg = DBMgr.GetInstance().V_PuppetConfigDB.F_GetPuppetRewardInfo(gainList[i].V_Qid);
                if (cfg != null)
                {
                    if (cfg.q_type == (int)(EM_PuppetRewardType.SpecialRewardForClient) ||
                        cfg.q_type == (int)(EM_PuppetRewardType.SpecialRewardForXvWuJinDi))
                    {
                        iOrderSpecial.Add(i);
                    }
                    else
                    {
                        iOrderNormal.Add(i);
                    }
                }
                else
                {
                    Debug.LogError(string.Format("取不到数据啊，表格q_puppet_reward表木有:{0}", gainList[i].V_Qid));
                }
            }
            // Concatenating gives the display order, e.g. rewards 0 special, 1 normal and 2 normal
            // are shown as 1, 2, 0.
            iOrderNormal.AddRange(iOrderSpecial);

            
            // Accumulated downward shift added to the y position of each following row.
            float less = 0f;
            for (int i = 0; i < childList.Count && i < gainList.Count; i++)
            {
                
                string showQid = null;
                string name = null;
                string desc = null;
                int rewardType = 0;
                CPuppetReward templet = null;
                PuppetProfit info = null;
                PuppetSpecialProfit xwInfo = null;

                PuppetGainItem item = childList[i].GetComponent<PuppetGainItem>();
                if (iOrderNormal.Count <= i)
                {
                    // Rows past the ordered count, which exist only when some config was missing,
                    // are left as they are.
                    continue;
                }

                PuppetRewardUnit ifo = gainList[iOrderNormal[i]];
                CPuppetReward cfg = DBMgr.GetInstance().V_PuppetConfigDB.F_GetPuppetRewardInfo(ifo.V_Qid);
                if (cfg != null)
                {
                    rewardType = cfg.q_type;
                    name = cfg.q_name;
                    desc = cfg.q_explain;
                }
                
                childList[i].gameObject.SetActive(true);
                // less is applied before this row's own node count is read, so a reward with many
                // nodes pushes only the rows after it down.
                childList[i].transform.localPosition = new Vector3(0, -this.m_Grid.cellHeight * i + less, 0);

                if (rewardType == (int)(EM_PuppetRewardType.SpecialRewardForClient) ||
                    rewardType == (int)(EM_PuppetRewardType.SpecialRewardForXvWuJinDi))
                {
                    if (cfg != null)
                    {
                        showQid = cfg.q_desc;
                    }
                }
                else if (rewardType == (int)(EM_PuppetRewardType.LegendItemStr) ||
                         rewardType == (int)(EM_PuppetRewardType.Exp))
                {
                    info = ifo.V_RewardFromServer;
                }
                else if(rewardType == (int)EM_PuppetRewardType.XvWuXingZuoBiao||rewardType == (int)EM_PuppetRewardType.XvWuJinDiXingZuoBiao)
                {
                    xwInfo = ifo.V_RewardForXvWuJinDi;
                    //节点多，描述需要置低点
                    List<int> iarrMBossId;
                    int iNpcCnt;
                    int iEliteCnt;
                    int nodeCnt = F_GetMonstersSet(xwInfo, out iarrMBossId, out iNpcCnt, out iEliteCnt);

                    // More than 4 nodes add 20 to the shift and more than 6 add 30 more, e.g. 7
                    // nodes shift every later row by 50 in total.
                    if (nodeCnt > 4)
                    {
                        less = less - 20;

                        if (nodeCnt > 6)
                        {
                            less = less - 30;
                        }
                    }
                }
                else
                {
                    // Any other type passes its config as the template; the first argument to
                    // F_Init is the reward's index in the model's list, not the row index.
                    templet = cfg;
                }

                item.F_Init(iOrderNormal[i], ifo.V_Qid, name, showQid, desc, templet, info, xwInfo,rewardType);
            }
        }

        public static int F_GetMonstersSet(PuppetSpecialProfit info, out List<int> lBossIds, out int iNpcCnt, out int iEliteCnt)
        {
            // All out values are set first, so a null info returns 0 with an empty boss list and
            // zero counts.
            lBossIds = new List<int>();
            iEliteCnt = 0;
            iNpcCnt = 0;
            if (info == null)
            {   
                return 0;
            }

            for (int i = 0; i < info.npcs.Count; i++)
            {
                iNpcCnt += info.npcs[i].count;
            }

            List<PuppetRewardCount> lMonster = info.monsters;
            
            for (int i = 0; i < lMonster.Count; i++)
            {
                int id = lMonster[i].id;
                int cnt = lMonster[i].count;
                
                CMonster monsterInfo = DBMgr.GetInstance().V_MapConfigDB.F_GetMapMonsterInfo(id);
                if (monsterInfo != null)
                {
                    // Bosses are listed by id, any other configured monster adds its count to the
                    // elite total, and monsters without a config are ignored.
                    if (monsterInfo.q_monster_type == (int)(EM_MonsterType.BOSS))
                    {
                        lBossIds.Add(id);
                    }
                    else
                    {
                        iEliteCnt += cnt;
                    }
                }
            }

            // One node per boss, plus one for all npcs and one for all elites, e.g. 2 bosses, 3
            // npcs and 5 elites give 4.
            return lBossIds.Count + (iNpcCnt > 0 ? 1 : 0) + (iEliteCnt > 0 ? 1 : 0);
        }
    }
}

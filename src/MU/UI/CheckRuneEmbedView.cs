/*
 * Maintains the RuneEmbed tip and a global flag saying whether the player has a useful rune
 * action. Once the Rune function is open, groove-count, embed, bag add/remove and rune exp
 * notifications all rerun CheckCanEmbedRune. When every open groove is filled, the answer depends
 * on whether an embedded rune can level up. Otherwise it depends on whether the bag holds a
 * non-talent rune that brings an attribute type not already slotted.
 */
using UnityEngine;
using System.Collections.Generic;
using MU.Define;
using MU.Manager;
using Core.MVC;
using static Core.MVC.Notifier;
using MU.Base.Rune;
using MU.Data.Config;
using MU.Scence.Battle;

namespace MU.UI
{
    public class CheckRuneEmbedView : View
    {
        public CheckRuneEmbedView()
            : base()
        {

        }

        // Use this for initialization
        void Start()
        {
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.Rune))
                InitRuneEvent();
            else
            {
                Init(FunctionOpenMgr.GetInstance().V_Model);
                // The view waits on the function-open model and sets up rune events only after
                // OnRuneOpen confirms the function is open.
                BindModel(EM_FunctionType.Rune, OnRuneOpen);
            }
        }

        void InitRuneEvent()
        {
            Init(RuneMgr.GetInstance().V_Model);
            BindModel(EM_RuneEventType.RuneEmbedGrooveNumChange, OnGrooveNumChange);
            BindModel(EM_RuneEventType.EmbedRuneChange, OnEmbedRuneChange);
            BindModel(EM_RuneEventType.PackRuneRemove, OnRuneRemove);
            BindModel(EM_RuneEventType.PackRuneAdd, OnEmbedRuneChange);
            BindModel(EM_RuneEventType.RuneCurExpChange, OnEmbedRuneChange);
            // An initial evaluation runs so the tip is set before any rune event arrives.
            CheckCanEmbedRune();
        }

        void SetCanEmbedRune(bool val)
        {
            // The flag is stored as "True" or "False" text and mirrored on the RuneEmbed tip.
            DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.UpgradeRuneEmbedGroove, val.ToString());
            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.RuneEmbed, val);
        }

        bool CheckCanLvUp(Dictionary<int, CRuneDataObj> dict)
        {
            foreach (var d in dict.Values)
            {
                CRune rune = DBMgr.GetInstance().V_RuneConfigDB.F_GetRuneInfo(d.V_ModelID);
                // A rune can level up when it is below its max level and the shared current rune
                // exp reaches its q_exp_max. Runes without config are skipped.
                if (rune != null && rune.q_level < rune.q_max_level && rune.q_exp_max <= RuneMgr.GetInstance().V_Model.V_RuneCurExp)
                    return true;
            }

            return false;
        }

        void CheckCanEmbedRune()
        {
            var embedDict = RuneMgr.GetInstance().V_Model.V_EmbedRuns;
            bool canLvUp = false;
            // All open grooves are filled, so nothing new can be embedded, and only level-up
            // potential matters.
            if (embedDict.Count > 0 && embedDict.Count == RuneMgr.GetInstance().V_Model.V_OpenGrooveNum)//满了
            {
                canLvUp = CheckCanLvUp(embedDict);
                SetCanEmbedRune(canLvUp);
                return;
            }

            var packDict = RuneMgr.GetInstance().V_Model.V_PackRuns;
            // Free grooves but an empty bag leaves nothing to embed.
            if (packDict.Count == 0)
            {
                SetCanEmbedRune(false);
                return;
            }

            //遍历卡槽物品类型
            List<int> curEmbedTypes = new List<int>();
            // With no embedded runes this set stays empty, so any configured non-talent bag rune
            // turns the dot on.
            foreach (var d in embedDict.Values)
            {
                CRune rune = DBMgr.GetInstance().V_RuneConfigDB.F_GetRuneInfo(d.V_ModelID);
                // q_attr_type is a semicolon-separated list of integer types. For example, "1;3"
                // adds 1 and 3 to the set, and int.Parse throws on a non-numeric entry.
                string[] types = rune.q_attr_type.Split(';');
                for (int i = 0; i < types.Length; i++)
                {
                    int type = int.Parse(types[i]);
                    if (!curEmbedTypes.Contains(type))
                        curEmbedTypes.Add(type);
                }
            }

            //遍历包裹
            int talentRuneType = 2;
            foreach (var d in packDict.Values)
            {
                CRune runeData = DBMgr.GetInstance().V_RuneConfigDB.F_GetRuneInfo(d.V_ModelID);
                // Runes of type 2 and runes missing from config never count toward the dot.
                if (runeData == null || runeData.q_rune_type == talentRuneType)
                    continue;

                //检测是否有于卡槽类型不一致
                string[] npdTypes = runeData.q_attr_type.Split(';');
                // noTypeEmbedded stays true only if none of this rune's types is already slotted. One
                // such rune is enough to turn the dot on.
                bool noTypeEmbedded = true;
                for (int i = 0; i < npdTypes.Length; i++)
                {
                    // For example, with slotted types {1, 3}, a bag rune "2;5" turns the dot on,
                    // while "3" is skipped.
                    int type = int.Parse(npdTypes[i]);
                    if (curEmbedTypes.Contains(type))
                    {
                        noTypeEmbedded = false;
                        break;
                    }
                }
                if (noTypeEmbedded)
                {
                    SetCanEmbedRune(true);
                    return;
                }
            }

            // No bag rune brings a new attribute type.
            SetCanEmbedRune(false);
        }

        void OnGrooveNumChange(params object[] args)
        {
            CheckCanEmbedRune();
        }

        void OnEmbedRuneChange(params object[] args)
        {
            CheckCanEmbedRune();
        }

        void OnRuneRemove(params object[] args)
        {
            bool canNotChange = false;
            // When present, args[1] must be a bool: true skips the recheck. A call with fewer than
            // two arguments always rechecks.
            if (args.Length > 1)
                canNotChange = (bool)args[1];

            if (!canNotChange)
                CheckCanEmbedRune();
        }

        void OnRuneOpen(params object[] args)
        {
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.Rune))
            {
                UnBindModel(EM_FunctionType.Rune, OnRuneOpen);
                InitRuneEvent();
            }
        }
    }
}

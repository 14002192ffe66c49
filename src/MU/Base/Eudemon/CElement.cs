/*
 * Picks the model resource path for an element entity from a global config string of ';'-separated
 * "key_name" pairs; the config id is 687, or 753 when V_ElementType is 1. The entity's JOB
 * property divided by 100 selects the pair, and its name becomes a Monster resource path. Without
 * a battle view or a matching key, the previously held m_ResPath is returned unchanged.
 */
using System;
using UnityEngine;
using MU.Data.Config;
using MU.Manager;
using MU.Tool;
using MU.Define;
using MU.Scence.Battle.EntityView;
using MU.Scence.Battle;
using MU.Entity;

namespace MU.Base.Eudemon
{
    public class CElement : EntityFight
    {
        public byte V_ElementType;
        public CElement()
        {
        }

        public override string F_GetResPath()
        {
            int configId = 687;
            if (V_ElementType == 1)
            {
                configId = 753;
            }
            string v_resConfig = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(configId).q_string_value;
            EntityFightView temp = BattleMgr.GetInstance().V_AllViewMgr.F_GetEntityFightInBattleView(V_ID);
            if (temp != null)
            {
                int job = (int)temp.F_GetEntityFightModel().F_GetProperty(EM_Property.JOB);
                // Integer division keeps only the hundreds, so a JOB of 305 matches key 3.
                job = job / 100;
                string[] arrCamp = v_resConfig.Split(';');
                for (int i = 0; i < arrCamp.Length; ++i)
                {
                    string[] arrOneCamp = arrCamp[i].Split('_');
                    int key = int.Parse(arrOneCamp[0]);
                    if (key == job)
                    {
                        m_ResPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.Monster, arrOneCamp[1]);
                        break;
                    }
                }
            }

            return m_ResPath;
        }
    }
}

/*
 * Holds monster talk rows keyed by id, taken whole from the config manager at init, and returns
 * one by id, logging an error and returning null when the id is absent.
 */
using System.Collections.Generic;
using MU.Base;
using MU.Base.DB;
using MU.Data.Config;

namespace MU.Data.Config
{
    public class CMonsterTalkConfigDB : ConfigBase
    {
        private Dictionary<int, CMonsterTalk> m_DicMonsterTalk = new Dictionary<int, CMonsterTalk>();

        public CMonsterTalkConfigDB()
        {

        }

        public override void F_InitConfigInfo()
        {
            InitMonsterTalkConfig();
        }

        public override void F_UnLoadNoUseConfigInfo()
        {
            m_DicMonsterTalk.Clear();
        }

        private void InitMonsterTalkConfig()
        {
            // Replaces the field with the manager's dictionary, so the empty one built with the
            // object is dropped.
            m_DicMonsterTalk = CfgManager.GetInstance().getAllCfgItems<int, CMonsterTalk>(CMonsterTalk.TableName);
        }

        public CMonsterTalk F_GetMonsterTalkInfo(int pId)
        {
            if (m_DicMonsterTalk.ContainsKey(pId))
            {
                return m_DicMonsterTalk[pId];
            }
            Debuger.LogError("找不到怪物对话数据 ！");
            return null;
        }
    }
}

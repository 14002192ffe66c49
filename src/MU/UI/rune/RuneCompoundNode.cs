/*
 * A rune compound tree node that can be locked behind an elite dungeon. F_RefreshLockInfo reads
 * the compose config for m_CompoundID; if that dungeon is not completed, it locks the node and
 * puts the dungeon name into the lock description. While locked, a press shows a tip naming the
 * dungeon instead of running the base node behavior.
 */
using UnityEngine;
using Core.Panel;
using MU.Scence.Battle;
using MU.Manager;
using MU.Define;
using MU.Data.Config;
using MU.UI.Compound;

namespace MU.UI.rune
{
    public class RuneCompoundNode : ComoundNodeChild
    {
        [SerializeField]
        private UILabel m_LockName;
        [SerializeField]
        private UILabel m_LockDesc;
        [SerializeField]
        private GameObject m_LockGo;
        [SerializeField]
        private GameObject m_UnlockGo;

        private bool m_IsLock;

        private string m_DungeonName = string.Empty;

        /// <summary>
        /// The locked and unlocked objects are always set to opposite states.
        /// </summary>
        private void SetIsLock(bool islock)
        {
            m_IsLock = islock;

            m_LockGo.SetActive(islock);
            m_UnlockGo.SetActive(!islock);
        }


        /// <summary>
        /// The name also goes to the locked-state label so both states show it.
        /// </summary>
        protected override void SetName(string txt)
        {
            base.SetName(txt);

            m_LockName.text = txt;
        }

        public override void OnBtnDown()
        {
            // A locked node never reaches the base press handler, even when the compose or dungeon
            // config is missing.
            if (m_IsLock)
            {
                CEquipCompose cfg = DBMgr.GetInstance().V_CompoundDB.F_GetComposeInfo(m_CompoundID);
                if (null != cfg)
                {
                    //打精英副本提示
                    if (!DungeonMgr.GetInstance().V_Model.F_IsCompleteFromEliteDungeon(cfg.q_dungeonid))
                    {
                        CDungeonBase dbCfg = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(cfg.q_dungeonid);
                        if (null == dbCfg)
                        {
                            return;
                        }
                        string content = string.Format(Localization.Get("design_rune_runecompose_txt1"), dbCfg.q_name);
                        object[] ps = { content };

                        UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, ps, false, true);
                    }
                }
                return;
            }

            base.OnBtnDown();
        }

        public void F_RefreshLockInfo()
        {
            // A missing compose config leaves the lock state as it was.
            CEquipCompose cfg = DBMgr.GetInstance().V_CompoundDB.F_GetComposeInfo(m_CompoundID);
            if (null != cfg)
            {
                if (!DungeonMgr.GetInstance().V_Model.F_IsCompleteFromEliteDungeon(cfg.q_dungeonid))
                {
                    SetIsLock(true);
                    CDungeonBase dbCfg = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(cfg.q_dungeonid);
                    // If the dungeon info is missing, the node stays locked but its description
                    // text is not updated.
                    if (null == dbCfg)
                    {
                        return;
                    }
                    m_DungeonName = dbCfg.q_name;
                    m_LockDesc.text = string.Format(Localization.Get("design_rune_runecompose_txt2"), dbCfg.q_name);
                }
                else
                {
                    SetIsLock(false);
                }
            }
        }
    }
}

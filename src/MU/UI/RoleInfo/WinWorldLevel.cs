/*
 * Shows the player's world level panel: on start it initialises with the battle manager's user
 * model, subscribes to world-level change events and fills three labels, and it fills them again
 * on each change.
 */
using UnityEngine;
using System;
using MU.Define;

namespace MU.UI.RoleInfo
{
   public class WinWorldLevel : Core.Panel.BaseWindow
    {
        [SerializeField]
        private UILabel m_LevelDis;
        [SerializeField]
        private UILabel m_CurLevel;
        [SerializeField]
        private UILabel m_CurExp;

        public WinWorldLevel()
            : base()
        {
        }

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinWorldLevel;
		}

        protected override void Start()
        {
            base.Start();

            Init(MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel);

            // Bound before the first refresh so later world-level changes redraw the labels; the
            // handler ignores its event arguments.
            BindModel(EM_PlayerEvent.WorldLevelChange, WorldLevelChange);
            F_Refresh();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override bool F_CheckCanOpen()
        {
            // Plays the secondary-window opening effect and never blocks opening.
            ShowSecondLevelWindowEffect();
            return true;
        }

        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }

        void WorldLevelChange(params object[] args)
        {
            F_Refresh();
        }

        void F_Refresh()
        {
            MU.Entity.User entity = Scence.Battle.BattleMgr.GetInstance().V_UserModel;
            // With no user model the labels keep whatever text they already had.
            if (entity == null)
            {
                return;
            }

            Data.Config.CGlobal Global = MU.Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(235);

            // The text's "[#s1]" placeholder is replaced by the integer value of global config
            // entry 235.
            m_LevelDis.text = RoleInfoText.m_DengjiDaDaoJiaCheng.Replace("[#s1]", "" + Global.q_int_value);
            m_CurLevel.text = "" + entity.m_iWorldLevel;
            m_CurExp.text = "" + entity.m_iWorldLevelExp / 100 + "%";
        }
    }
}

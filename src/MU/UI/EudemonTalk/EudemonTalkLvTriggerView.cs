/*
 * Relays the battle user model's level and auto-fight changes to a UserEudemonTalk owner. Start
 * initializes the view with that model and binds one handler to each event; each handler reads the
 * current value back from the model and forwards it.
 */
using UnityEngine;
using Core.MVC;
using MU.Scence.Battle;
using MU.Define;
using static Core.MVC.Notifier;

namespace MU.UI.EudemonTalk
{
    public class EudemonTalkLvTriggerView : View
    {
        UserEudemonTalk m_Owner;

        public EudemonTalkLvTriggerView()
        { 
        }

        void Start()
        {
            Init( BattleMgr.GetInstance().V_UserModel );

            BindModel(EM_PlayerEvent.LevelChange, OnUserLvChange );
            BindModel(EM_PlayerEvent.ChangeAutoFight, OnGuajiChange );
        }

        public void F_SetOwner( UserEudemonTalk owner )
        {
            m_Owner = owner;
        }

        private void OnUserLvChange( params object[] args )
        {
            // Events arriving before F_SetOwner is called are dropped, not queued.
            if ( null != m_Owner )
            {
                // The level is read from the model, not from the event args.
                m_Owner.F_OnUserLvChange( BattleMgr.GetInstance().V_UserModel.V_Level );
            }
        }

        private void OnGuajiChange( params object[] args )
        {
            if ( null != m_Owner )
            {
                m_Owner.F_OnGuajiChange( BattleMgr.GetInstance().V_UserModel.V_AutoFightState );
            }
        }
    }
}

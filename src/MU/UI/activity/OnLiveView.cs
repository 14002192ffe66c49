/*
 * Keeps an icon in step with the activity model's live flag and raises or clears the matching
 * operate tip. Start binds the live event and refreshes once, and OnDestroy unbinds the same
 * handler. Each refresh picks one of two sprites and sets the tip on or off.
 */
using MU.Define;
using MU.Scence.Battle;
using UnityEngine;
namespace MU.UI.activity
{
    public class OnLiveView : Core.MVC.View
    {
        [SerializeField]
        private UISprite m_Icon;
        protected override void Awake() { base.Awake(); }

        void Start()
        {
            Init(ActivityMgr.GetInstance().V_Model);
            BindModel(EM_ActivityEvent.FBLive, Refresh);
            Refresh();
        }

        protected override void OnDestroy()
        {
            UnBindModel(EM_ActivityEvent.FBLive, Refresh);
            base.OnDestroy();
        }

        #region 刷新
        /// <summary>
        /// Ignores its event arguments and rereads the flag from the model, so one call path serves
        /// both the event and the first draw in Start.
        /// </summary>
        void Refresh(params object[] agr)
        {

            if (!ActivityMgr.GetInstance().V_Model.V_IsOnlive)
            {
                m_Icon.spriteName = "mainui_haiwai_0106";
                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.FBLive, false);
            }
            else
            {
                m_Icon.spriteName = "mainui_haiwai_0107";
                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.FBLive, true);
            }
        }
        #endregion
    }
}

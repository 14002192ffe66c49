/*
 * Keeps the red-dot tip for the TitansGuess function in step with state: the dot is wanted while
 * the function is open and OnShowGuess has not yet been called, since the shown code never resets
 * the static flag. Awake recomputes it, and Update repeats the check at most once a minute. A
 * change is written to the function-open model and announced to the activity model only when the
 * new value differs from the stored tip state.
 */
using Core.MVC;

using MU.Scence.Battle.Model;

using MU.Scence.Battle;

using MU.Define;

namespace MU.UI
{
    public class CheckTitansView : View
    {
        private float lastRefreshTime;

        #region 红点判断

        private static bool s_isGuessShow = false;
        public static void OnShowGuess()
        {
            s_isGuessShow = true;
            RefreshGuessDot();
        }

        public static bool IsGuessDot()
        {
            FunctionOpenModel model = FunctionOpenMgr.GetInstance().V_Model;
            bool isFunctionOpen = model.F_IsFunctionOpen(EM_FunctionType.TitansGuess);
            bool newValue = isFunctionOpen && !s_isGuessShow;
            return newValue;
        }

        static void RefreshGuessDot()
        {

            FunctionOpenModel model = FunctionOpenMgr.GetInstance().V_Model;
            bool oldValue = model.F_GetIconTipState(EM_FunctionType.TitansGuess);
            bool newValue = IsGuessDot();
            if (newValue != oldValue)
            {
                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.TitansGuess, newValue);
                ActivityMgr.GetInstance().V_Model.Refresh(EM_ActivityEvent.BriskInfoChange, new object[] { (int)EM_FunctionType.TitansGuess });
            }
        }

        #endregion

        protected override void Awake()
        {
            base.Awake();
            RefreshGuessDot();
        }

        void Update()
        {
            // With lastRefreshTime at 120, the next refresh runs once Time.time passes 180.
            if (UnityEngine.Time.time - lastRefreshTime > 60f)
            {
                lastRefreshTime = UnityEngine.Time.time;
                RefreshGuessDot();
            }
        }
    }
}

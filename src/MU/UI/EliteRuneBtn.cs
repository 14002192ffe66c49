/*
 * Keeps a rune button's lottery badge, lottery button and exchange marker in step with the rune
 * model. Start binds the model and subscribes two handlers. It then runs each handler once, so the
 * view matches current data before any event arrives. OnDestroy unsubscribes both handlers.
 */
using Core.MVC;
using MU.Define;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.UI
{
	public class EliteRuneBtn : View
	{
		[SerializeField]
		private UISprite m_sp_lotteryCount;

		[SerializeField]
		private UILabel m_txt_lotteryCount;

		[SerializeField]
		private UISprite m_sp_canExchange;

		[SerializeField]
		private GameObject m_LotteryBtn;

		private void Start()
		{
			base.Init(RuneMgr.GetInstance().V_Model);
			base.BindModel(EM_RuneEventType.RuneLotteryCountChange, new Core.MVC.Notifier.StandardDelegate(this.OnRunLotteryCountChange));
			base.BindModel(EM_FunctionType.RuneLottery, new Core.MVC.Notifier.StandardDelegate(this.OnRefreshLotteryBtn));
			this.OnRunLotteryCountChange(new object[0]);
			this.OnRefreshLotteryBtn(new object[0]);
			this.F_RefreshExchangeState();
		}

		protected override void OnDestroy()
		{
			// Newly created delegates still unbind, because C# delegate equality compares target
			// and method.
			base.UnBindModel(EM_RuneEventType.RuneLotteryCountChange, new Core.MVC.Notifier.StandardDelegate(this.OnRunLotteryCountChange));
			base.UnBindModel(EM_FunctionType.RuneLottery, new Core.MVC.Notifier.StandardDelegate(this.OnRefreshLotteryBtn));
			base.OnDestroy();
		}

		private void OnRunLotteryCountChange(params object[] pArgs)
		{
			int vLotteryCount = RuneMgr.GetInstance().V_Model.V_LotteryCount;
			// At zero the label text keeps its previous value; only a nonzero count is written.
			if (vLotteryCount != 0)
			{
				this.m_sp_lotteryCount.gameObject.SetActive(false);
				this.m_txt_lotteryCount.text = vLotteryCount.ToString();
			}
			else
			{
				this.m_sp_lotteryCount.gameObject.SetActive(false);
			}
		}

		private void OnRefreshLotteryBtn(params object[] args)
		{
			if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(EM_FunctionType.RuneLottery))
			{
				this.m_LotteryBtn.SetActive(false);
			}
			else
			{
				this.m_LotteryBtn.SetActive(false);
			}
		}

		public void F_RefreshExchangeState()
		{
			this.m_sp_canExchange.gameObject.SetActive(false);
		}
	}
}

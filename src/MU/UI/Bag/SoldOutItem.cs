using UnityEngine;
using MU.UI.Base;

namespace MU.UI.Bag{
	public class SoldOutItem : ItemIconBase {

		[SerializeField]
		private UISprite m_forward = null;

		[SerializeField]
		private TweenScale m_ts = null;

		private WinSoldOut _parent = null;
		public WinSoldOut v_parent{
			set { _parent = value; }
		}

		/// <summary>
		/// Disables the tween so it waits for a click, and hooks onFinish so a finished tween asks
		/// the parent window, which must be set through v_parent first, to remove this item.
		/// </summary>
		protected override void Start(){
			base.Start();
			m_ts.enabled = false;
			EventDelegate.Add(m_ts.onFinished,onFinish);
		}

		void onFinish(){
			_parent.F_RemoveItem( this);
		}

		/// <summary>
		/// Shows the forward sprite and replays the scale tween from its start.
		/// </summary>
		override protected void OnClick(){
			m_forward.gameObject.SetActive(true);
			m_ts.enabled = true;
			m_ts.ResetToBeginning();
			m_ts.PlayForward();
		}

		public long F_GetId(){
			if (m_BaseItem != null){
				return m_BaseItem.V_ID;
			}
			return 0;
		}

		/// <summary>
		/// Stack value: unit sell price times count, e.g. 5 × 3 gives 15.
		/// </summary>
		public int F_GetPrice(){
			if (m_BaseItem != null){
				return m_BaseItem.V_Cfg.q_sell_price * (int)m_BaseItem.V_Num;
			}
			return 0;
		}

		public int F_GetNum(){
			if (m_BaseItem != null){
				return (int)m_BaseItem.V_Num;
			}
			return 0;
		}

		public int F_GetModelId(){
			if (m_BaseItem != null){
				return m_BaseItem.V_Cfg.q_id;
			}
			return 0;
		}
	}
}

/*
 * Drives one layer marker in a tower-style dungeon list. F_Init stores the layer, the dungeon and
 * the click callback, and reads the dungeon's q_addit_condition to decide whether the layer uses
 * the boss set of sprites. It then sets the label and the first visual state. F_FreshTowerState
 * and F_ChangeChoose switch sprites only within the set that flag picked, so the flag must be set
 * before either runs. A click passes this tower and its dungeon to the caller's callback.
 */
using MU.Data.Config;
using System;
using UnityEngine;

namespace MU.UI
{
	public class EliteDungeonTower : BaseMonoBehaviour
	{
		[SerializeField]
		private UISprite m_lock;

		[SerializeField]
		private UISprite m_fight;

		[SerializeField]
		private UISprite m_clearUp;

		[SerializeField]
		private UISprite m_select;

		[SerializeField]
		private UISprite m_bossLock;

		[SerializeField]
		private UISprite m_bossFight;

		[SerializeField]
		private UISprite m_bossClearUp;

		[SerializeField]
		private UISprite m_bossSelect;

		[SerializeField]
		private UILabel m_txt_Name;

		[SerializeField]
		private UISprite m_fightIcon;

		[SerializeField]
		private UISprite m_fightArrrow;

		[SerializeField]
		private UISprite m_sp_dizuo;

		public int V_Layer;

		public CDungeonBase V_Dungeon;

		private bool m_isBossLev;

		private Action<EliteDungeonTower, CDungeonBase> m_clickAction;

		public void F_Init(int layer, CDungeonBase pDungeon, int pState, Action<EliteDungeonTower, CDungeonBase> pClickAction)
		{
			// The caller's layer is zero-based and V_Layer is one-based, so layer 0 is stored and
			// displayed as 1.
			this.V_Layer = layer + 1;
			this.V_Dungeon = pDungeon;
			this.m_clickAction = pClickAction;
			// Must come before F_FreshTowerState, which branches on m_isBossLev to choose the boss
			// or the normal sprites.
			this.m_isBossLev = this.IsBossLev(this.V_Dungeon.q_addit_condition);
			this.m_txt_Name.text = string.Format(Localization.Get("script_EliteDungeonTower_desc0"), this.V_Layer);
			this.F_FreshTowerState(pState);
			// Only the first layer shows m_sp_dizuo. Every other layer hides it explicitly, so a
			// later F_Init call also clears it.
			if (this.V_Layer == 1)
			{
				this.F_ShowDiZuo(true);
			}
			else
			{
				this.F_ShowDiZuo(false);
			}
		}

		/// <summary>
		/// Reads the third '_'-separated field as an integer: "x_y_0" gives false and "x_y_3" gives
		/// true. Fewer than three fields throws IndexOutOfRangeException, and a non-numeric field
		/// throws FormatException; both propagate out of F_Init.
		/// </summary>
		private bool IsBossLev(string pCondition)
		{
			string[] conditionParts = pCondition.Split(new char[]
			{
				'_'
			});
			int bossField = int.Parse(conditionParts[2]);
			return bossField != 0;
		}

		/// <summary>
		/// Passes this tower and V_Dungeon to the callback from F_Init. Before F_Init, or with a
		/// null callback, a click does nothing.
		/// </summary>
		private void OnClick()
		{
			if (this.m_clickAction != null)
			{
				this.m_clickAction(this, this.V_Dungeon);
			}
		}

		/// <summary>
		/// Toggles only the selection sprite that matches the boss flag; the other one keeps the
		/// state F_FreshTowerState left it in.
		/// </summary>
		public void F_ChangeChoose(bool pActive)
		{
			if (this.m_isBossLev)
			{
				this.m_bossSelect.gameObject.SetActive(pActive);
			}
			else
			{
				this.m_select.gameObject.SetActive(pActive);
			}
		}

		/// <summary>
		/// Clears both selection sprites and hides every sprite of the unused set. For state 0, 1
		/// or 2 it then shows the lock, fight or clear sprite of the used set. The fight icon and
		/// arrow appear only with state 1. Any other state leaves the used set's three state
		/// sprites as they were.
		/// </summary>
		public void F_FreshTowerState(int pState)
		{
			this.m_bossSelect.gameObject.SetActive(false);
			this.m_select.gameObject.SetActive(false);
			if (this.m_isBossLev)
			{
				this.m_lock.gameObject.SetActive(false);
				this.m_fight.gameObject.SetActive(false);
				this.m_clearUp.gameObject.SetActive(false);
				this.m_fightIcon.gameObject.SetActive(false);
				this.m_fightArrrow.gameObject.SetActive(false);
				if (pState == 0)
				{
					this.m_bossLock.gameObject.SetActive(true);
					this.m_bossFight.gameObject.SetActive(false);
					this.m_bossClearUp.gameObject.SetActive(false);
					this.m_fightIcon.gameObject.SetActive(false);
					this.m_fightArrrow.gameObject.SetActive(false);
				}
				else
				{
					if (pState == 1)
					{
						this.m_bossLock.gameObject.SetActive(false);
						this.m_bossFight.gameObject.SetActive(true);
						this.m_bossClearUp.gameObject.SetActive(false);
						this.m_fightIcon.gameObject.SetActive(true);
						this.m_fightArrrow.gameObject.SetActive(true);
					}
					else
					{
						if (pState == 2)
						{
							this.m_bossLock.gameObject.SetActive(false);
							this.m_bossFight.gameObject.SetActive(false);
							this.m_bossClearUp.gameObject.SetActive(true);
							this.m_fightIcon.gameObject.SetActive(false);
							this.m_fightArrrow.gameObject.SetActive(false);
						}
					}
				}
			}
			else
			{
				this.m_bossLock.gameObject.SetActive(false);
				this.m_bossFight.gameObject.SetActive(false);
				this.m_bossClearUp.gameObject.SetActive(false);
				this.m_fightIcon.gameObject.SetActive(false);
				this.m_fightArrrow.gameObject.SetActive(false);
				if (pState == 0)
				{
					this.m_lock.gameObject.SetActive(true);
					this.m_fight.gameObject.SetActive(false);
					this.m_clearUp.gameObject.SetActive(false);
					this.m_fightIcon.gameObject.SetActive(false);
					this.m_fightArrrow.gameObject.SetActive(false);
				}
				else
				{
					if (pState == 1)
					{
						this.m_lock.gameObject.SetActive(false);
						this.m_fight.gameObject.SetActive(true);
						this.m_clearUp.gameObject.SetActive(false);
						this.m_fightIcon.gameObject.SetActive(true);
						this.m_fightArrrow.gameObject.SetActive(true);
					}
					else
					{
						if (pState == 2)
						{
							this.m_lock.gameObject.SetActive(false);
							this.m_fight.gameObject.SetActive(false);
							this.m_clearUp.gameObject.SetActive(true);
							this.m_fightIcon.gameObject.SetActive(false);
							this.m_fightArrrow.gameObject.SetActive(false);
						}
					}
				}
			}
		}

		public void F_ShowDiZuo(bool pBool)
		{
			this.m_sp_dizuo.gameObject.SetActive(pBool);
		}
	}
}

/*
 * Shows the current horse's guises in a second-level window. Start caches the horse info from the
 * battle user model, then runs panel setup, then the base start. The window always agrees to open
 * and plays its open effect during that check. OnDestroy releases the horse render camera and
 * destroys the spawned horse model.
 */
using System;
using System.Collections.Generic;
using Core.Panel;
using MU.Data.Config;
using MU.Define;
using MU.Scence.Battle;
using MU.Tool;
using UnityEngine;

namespace MU.UI.Horse
{
	public class WinHorseGuise : BaseWindow
	{
		[SerializeField]
		private HoreseGuiseItem m_GuiseItem;
		[SerializeField]
		private UIGrid m_Grid;
		[SerializeField]
		private UISprite m_sprite_name;
		[SerializeField]
		private UILabel m_txt_showStageMessage;
		[SerializeField]
		private UIButton m_btn_ChangeGuise;
		[SerializeField]
		private UITexture m_showTexture;
		[SerializeField]
		private UILabel m_txt_hp;
		[SerializeField]
		private UILabel m_txt_phyBelmeza;
		[SerializeField]
		private UILabel m_txt_defense;
		[SerializeField]
		private UILabel m_txt_speed;
		[SerializeField]
		private UILabel m_txt_change_hp;
		[SerializeField]
		private UILabel m_txt_change_phyBelmeza;
		[SerializeField]
		private UILabel m_txt_change_defense;
		[SerializeField]
		private UILabel m_txt_change_speed;
		[SerializeField]
		private GameObject m_ChanegeGuiseUnable_Obj;
		[SerializeField]
		private UICenterOnChild m_CemterOnChild;
		private int CurGuiseIndex = -1;
		private MU.Base.DB.CBaseHorse m_curHorseInfo;
		private EventDelegate.Callback m_ChangeGuiseCallBack;
		private GameObject m_horseObj;
		private ShotByPerWithHorseCameraData cameraData;
		private Dictionary<int, HoreseGuiseItem> horseGuiseDict = new Dictionary<int, HoreseGuiseItem>();
		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinHorseGuise;
		}
		protected override void Start()
		{
			// The horse info is cached before InitGuisePanel and base.Start run, so both can read
			// m_curHorseInfo.
			this.m_curHorseInfo = BattleMgr.GetInstance().V_UserModel.F_GetHorseInfo();
			this.InitGuisePanel();
			base.Start();
		}
		protected override void OnDestroy()
		{
			// The camera slot registered under cameraData.index is released first. The model it
			// rendered is destroyed only if one exists. Base teardown runs last.
			ShotByPerWithHorse.GetInstance().F_RemoveCamera(this.cameraData.index);
			if (null != this.m_horseObj)
			{
				UnityEngine.Object.Destroy(this.m_horseObj);
			}
			base.OnDestroy();
		}
		public override void F_OnCloseToDo()
		{
			base.F_OnCloseToDo();
		}
		public override bool F_CheckCanOpen()
		{
			// Opening is never refused. The check doubles as the hook that plays the second-level
			// window effect.
			base.ShowSecondLevelWindowEffect();
			return true;
		}
		private void InitGuisePanel()
		{
		}
		private void ClickEffect(int index)
		{
		}
		private void SetAttribute(CHorse pInfo)
		{
		}
	}
}

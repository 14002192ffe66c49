// Issue 91 item 8: a drag on a model's texture turns the model (TouchRotate, which reads NGUI's current touch).
using System.Reflection;
using Core.MVC;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class ModelTurnTextsTests
	{
		// The mount window's guise page shows the Swift Steed on its texture; a drag 60 px left turns it 30 degrees
		// (half a degree a pixel, against the drag's direction).
		[Fact]
		public void DraggingTheMountsTextureTurnsItsModel()
		{
			LoadShipped("q_horse", "q_item", "q_global");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_HouseConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_HouseConfigDB.F_InitConfigInfo();
			Scene();
			Deliver(new ResMyPlayerInfoMessage { personId = 9101, name = "hero", level = 12 });
			ResHorseInfoMessage horse = new ResHorseInfoMessage { playerId = 9101, displayLayer = 1 };
			horse.horseRecords.Add(new HorseInfo { layer = 1, level = 3 });
			Deliver(horse);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinHorse);
			try
			{
				TouchRotate turn = win.transform.Find("PanelHorseGuise/m_showTexture").GetComponent<TouchRotate>();
				Assert.NotNull(turn);
				FieldInfo target = typeof(TouchRotate).GetField("m_TargetObj", BindingFlags.Instance | BindingFlags.NonPublic);
				GameObject model = null;
				Until(() => (model = (GameObject)target.GetValue(turn)) != null);
				Assert.Equal("zq_1", model.name);
				float before = model.transform.localEulerAngles.y;

				UICamera.Drag(turn.gameObject, Vector2.zero, new Vector2(-60, 0));
				Assert.Equal((before + 30) % 360, model.transform.localEulerAngles.y, 3);
			}
			finally
			{
				Close(EM_WinType.WinHorse);
			}
		}
	}
}

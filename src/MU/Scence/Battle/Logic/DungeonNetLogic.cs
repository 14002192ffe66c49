using Core.Net.Sockets;
using Core.Panel;
using MU.Data.Net;
using MU.Define;

namespace MU.Scence.Battle.Logic
{
	/// <summary>
	/// Dungeon requests (enter, quick enter, cross-server enter, load, quit, elite panel).
	/// </summary>
	public class DungeonNetLogic
	{
		/// <summary>
		/// Asks to enter a dungeon; pType is the way in (0 = normal, the way when the caller gives none).
		/// </summary>
		public void F_ReqEnterDungeon(int pDungeonId, byte pType = 0)
		{
			ReqEnterDungeonMessage msg = new ReqEnterDungeonMessage();
			msg.dungeonId = pDungeonId;
			msg.type = pType;
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		/// <summary>
		/// Quick entry: the normal enter request with type 1.
		/// </summary>
		public void F_ReqQuickEnterDungeon(int pDungeonId)
		{
			F_ReqEnterDungeon(pDungeonId, 1);
		}

		public void F_ReqEnterCrossDungeon(int pDungeonId, byte pType = 1)
		{
			ReqEnterCrossDungeonMessage msg = new ReqEnterCrossDungeonMessage();
			msg.dungeonId = pDungeonId;
			msg.type = pType;
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		public void F_ReqQuitDungeon()
		{
			SocketManager.GetInstance().F_SendMsg(new ReqQuitDungeonMessage());
		}

		public void F_ReqLoadDungeon()
		{
			SocketManager.GetInstance().F_SendMsg(new ReqLoadDungeonMessage());
		}

		/// <summary>
		/// Asks for the elite dungeon panel, whose reply carries the highest elite layer reached.
		/// </summary>
		public void F_RequEliteDungeonMaxId()
		{
			SocketManager.GetInstance().F_SendMsg(new ReqElitePanelMessage());
		}

		/// <summary>
		/// The oblivion dungeon's panel (its reply fills the dungeon model).
		/// </summary>
		public void F_ReqOblivionPanelInfo()
		{
			SocketManager.GetInstance().F_SendMsg(new ReqOblivionInfoMessage());
		}

		public void F_ReqExitOblivion()
		{
			SocketManager.GetInstance().F_SendMsg(new ReqOblivionExitMessage());
		}

		/// <summary>
		/// Oblivion (lost world): more time, paid with the item or gold (the tips windows check the cost first).
		/// </summary>
		public void F_ReqAddTime()
		{
			SocketManager.GetInstance().F_SendMsg(new ReqOblivionUseItemMessage());
		}

		/// <summary>
		/// The magic hollow (wonder island) panel; the reply is ResWonderIslandPanelMessage.
		/// </summary>
		public void F_ReqMagicHollowPanelInfo()
		{
			SocketManager.GetInstance().F_SendMsg(new ReqWonderIslandPanelMessage());
		}

		/// <summary>
		/// The Angmar (abyss) panel.
		/// </summary>
		public void F_ReqAugmarPanelData()
		{
			SocketManager.GetInstance().F_SendMsg(new ReqAngmarPanelMessage());
		}

		public void F_ReqAnmgarAward()
		{
			SocketManager.GetInstance().F_SendMsg(new ReqAngmarRewardMessage());
		}

		/// <summary>
		/// Talks to an npc of the guild fortress.
		/// </summary>
		public void ReqTalkGuildFortNpcMessage(long pNpcId)
		{
			ReqTalkGuildFortNpcMessage msg = new ReqTalkGuildFortNpcMessage();
			msg.npcId = pNpcId;
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		/// <summary>
		/// Builds the tower of the tower-defence npc.
		/// </summary>
		public void F_ReqTowerDungeonBuild(long pNpcId)
		{
			ReqTowerDungeonBuildMessage msg = new ReqTowerDungeonBuildMessage();
			msg.npcId = pNpcId;
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		public void F_ReqSpecialBossRedDot()
		{
			SocketManager.GetInstance().F_SendMsg(new ReqSpecialBossRedDot());
		}

		/// <summary>
		/// Encourages (buffs) the team in the Twilight Temple.
		/// </summary>
		public void F_ReqTwDungeonInspire()
		{
			SocketManager.GetInstance().F_SendMsg(new ReqDungeonTempleEncourageMessage());
		}

		/// <summary>
		/// A dungeon can be cleared by raid only from outside any dungeon; inside one the user is
		/// told why not.
		/// </summary>
		public bool F_IsCanRaid(int pDungeonId)
		{
			if (DungeonMgr.GetInstance().V_Model.V_CurDungeonType != EM_DungeonType.None)
			{
				UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { Localization.Get("design_raid_desc10") }, false, true);
				return false;
			}
			return true;
		}
	}
}

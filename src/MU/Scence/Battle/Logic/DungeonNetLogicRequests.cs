using Core.Net.Sockets;
using MU.Data.Net;
using MU.Define;
using MU.Scence.Battle;
using MU.Scence.Battle.Logic;
using MU.UI;

/// <summary>
/// The dungeon requests the windows send through DungeonMgr.V_NetLogic that DungeonNetLogic (Battle's file)
/// does not declare: written here as extension methods so both files can change independently; they belong in
/// DungeonNetLogic itself once that file takes them. Global namespace, so every caller (in any namespace) sees them
/// without a using line.
/// </summary>
public static class DungeonNetLogicRequests
{
	/// <summary>
	/// Normal entry (type 0) when the caller gives no way in.
	/// </summary>
	public static void F_ReqEnterDungeon(this DungeonNetLogic logic, int pDungeonId)
	{
		logic.F_ReqEnterDungeon(pDungeonId, 0);
	}

	/// <summary>
	/// A dungeon cannot be swept from inside a dungeon: the reason is shown and false returned.
	/// </summary>
	public static bool F_IsCanRaid(this DungeonNetLogic logic, int pDungeonId)
	{
		if (DungeonMgr.GetInstance().V_Model.V_CurDungeonType != EM_DungeonType.None)
		{
			RaidCallBack.PreventRaid();
			return false;
		}
		return true;
	}

	/// <summary>深渊 (Angmar) panel data.</summary>
	public static void F_ReqAugmarPanelData(this DungeonNetLogic logic)
	{
		SocketManager.GetInstance().F_SendMsg(new ReqAngmarPanelMessage());
	}

	public static void F_ReqAnmgarAward(this DungeonNetLogic logic)
	{
		SocketManager.GetInstance().F_SendMsg(new ReqAngmarRewardMessage());
	}

	/// <summary>Twilight temple inspire (encourage).</summary>
	public static void F_ReqTwDungeonInspire(this DungeonNetLogic logic)
	{
		SocketManager.GetInstance().F_SendMsg(new ReqDungeonTempleEncourageMessage());
	}

	/// <summary>Magic hollow (wonder island) panel; the reply is ResWonderIslandPanelMessage.</summary>
	public static void F_ReqMagicHollowPanelInfo(this DungeonNetLogic logic)
	{
		SocketManager.GetInstance().F_SendMsg(new ReqWonderIslandPanelMessage());
	}

	/// <summary>Lost world (oblivion) panel.</summary>
	public static void F_ReqOblivionPanelInfo(this DungeonNetLogic logic)
	{
		SocketManager.GetInstance().F_SendMsg(new ReqOblivionInfoMessage());
	}

	public static void F_ReqExitOblivion(this DungeonNetLogic logic)
	{
		SocketManager.GetInstance().F_SendMsg(new ReqOblivionExitMessage());
	}

	/// <summary>Lost world: more time, paid with the item or gold (WinLostWorldAddTimeTips checks the cost).</summary>
	public static void F_ReqAddTime(this DungeonNetLogic logic)
	{
		SocketManager.GetInstance().F_SendMsg(new ReqOblivionUseItemMessage());
	}

	public static void F_ReqSpecialBossRedDot(this DungeonNetLogic logic)
	{
		SocketManager.GetInstance().F_SendMsg(new ReqSpecialBossRedDot());
	}

	/// <summary>Tower defense: build at the tower NPC.</summary>
	public static void F_ReqTowerDungeonBuild(this DungeonNetLogic logic, long pNpcId)
	{
		ReqTowerDungeonBuildMessage msg = new ReqTowerDungeonBuildMessage();
		msg.npcId = pNpcId;
		SocketManager.GetInstance().F_SendMsg(msg);
	}

	/// <summary>Guild fortress: talk to the fortress NPC.</summary>
	public static void ReqTalkGuildFortNpcMessage(this DungeonNetLogic logic, long pNpcId)
	{
		MU.Data.Net.ReqTalkGuildFortNpcMessage msg = new MU.Data.Net.ReqTalkGuildFortNpcMessage();
		msg.npcId = pNpcId;
		SocketManager.GetInstance().F_SendMsg(msg);
	}
}

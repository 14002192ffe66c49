/*
 * System message kinds, numbered without gaps from NONE at 0 through CROSS_GATHER at 22.
 */
namespace MU.Define
{
	public enum EM_SysMsgType
	{
		NONE,
		NORMAL,
		RUMOR,
		SYSTEM,
		CONFIRMATION,
		CHANGE_MAP,
		PROP_CHANGE,
		LABA,
		GAIN_EXP,
		ONE_ALERT,
		GUILD_CHAT,
		TEAM_CHAT,
		WORLD_CHAT,
		MARKET_CHAT,
		SYSTEM_CHAT,
		PRIVATE_CHAT,
		MAJOR,
		EUDEMON_EXP,
		SP_EXP,
		SYSTEM_TEAM,
		MAP_CHAT,
		ALLIACNE_CHAT,
		CROSS_GATHER
	}
}

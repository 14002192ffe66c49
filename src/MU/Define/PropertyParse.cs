using MU.Data.Net;
using MU.Entity;

namespace MU.Define
{
	/// <summary>
	/// Copies a server PlayerInfo (the appearance and fight values of a player) into a Player
	/// entity: name, guild, direction and the properties the views read (job, level, hp, mp,
	/// shield, speeds, pk value, titles, horse, eudemon, vip, dragon). Values go in without
	/// notifying, since the entity is being built before its view exists.
	/// </summary>
	public static class PropertyParse
	{
		public static void ParseProperty(PlayerInfo pInfo, Player pPlayer)
		{
			if (pInfo == null || pPlayer == null)
			{
				return;
			}
			if (pInfo.personId != 0)
			{
				pPlayer.V_ID = pInfo.personId;
			}
			if (pInfo.name != null)
			{
				pPlayer.V_Name = pInfo.name;
			}
			if (pInfo.guildName != null)
			{
				pPlayer.V_GuildName = pInfo.guildName;
			}
			pPlayer.V_Direction = pInfo.dir;
			pPlayer.V_IsPuppet = pInfo.isPuppet;

			pPlayer.F_SetProperty(EM_Property.JOB, pInfo.job);
			pPlayer.F_SetProperty(EM_Property.LEVEL, pInfo.level);
			pPlayer.F_SetProperty(EM_Property.HP, pInfo.hp);
			// A display-only info carries hp but no max; the max is then the hp itself.
			pPlayer.F_SetProperty(EM_Property.MAXHP, pInfo.maxHp > 0 ? pInfo.maxHp : pInfo.hp);
			pPlayer.F_SetProperty(EM_Property.MP, pInfo.mp);
			pPlayer.F_SetProperty(EM_Property.MAXMP, pInfo.maxMp);
			pPlayer.F_SetProperty(EM_Property.SD, pInfo.shield);
			pPlayer.F_SetProperty(EM_Property.MAXSD, pInfo.maxShield);
			pPlayer.F_SetProperty(EM_Property.SPEED, pInfo.speed);
			pPlayer.F_SetProperty(EM_Property.ATTACKSPEED, pInfo.attackSpeed);
			pPlayer.F_SetProperty(EM_Property.PKVALUE, pInfo.pkValue);
			pPlayer.F_SetProperty(EM_Property.TOPTITLEID, pInfo.topTitleId);
			pPlayer.F_SetProperty(EM_Property.NEWTITLEID, pInfo.newTitleId);
			pPlayer.F_SetProperty(EM_Property.HORSEID, pInfo.horseId);
			pPlayer.F_SetProperty(EM_Property.MAGICBOOK_QUALITY, pInfo.magicQuality);
			pPlayer.F_SetProperty(EM_Property.MAGICBOOK_STAR, pInfo.magicStar);
			pPlayer.F_SetProperty(EM_Property.VIPLevel, pInfo.vipLevel);
			pPlayer.F_SetProperty(EM_Property.VIPType, pInfo.vipStage);
			pPlayer.F_SetProperty(EM_Property.DRAGONID, pInfo.dragonId);
		}
	}
}

/*
 * Tomb entity whose resource path is a fixed tombstone effect, cached in m_ResPath.
 */
using MU.Define;
using MU.Manager;
using MU.Tool;

namespace MU.Entity
{
	public class Tomb : EntityFight
	{
		public int id;

		public int time;

		public override string F_GetResPath()
		{
			this.m_ResPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.WordEffect, "Tomb/tx_tombstone");
			return this.m_ResPath;
		}
	}
}

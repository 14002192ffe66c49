/*
 * An entity for a dropped item, carrying flags for new and picked drops. Its resource path is
 * always the same drop effect, whatever the item.
 */
using MU.Define;
using MU.Tool;

namespace MU.Entity
{
	public class DropItem : Entity
	{

		public bool V_IsNewDrop;

		public float V_DropTime;

		public bool V_IsPick;

		public CDropItem V_DropItem
		{
			get;
			set;
		}

		public override string F_GetResPath()
		{
			return PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.WordEffect, "DropItem/dropItem");
		}

	}
}

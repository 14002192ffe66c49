/*
 * Scene object tags from Tag_Player at 1 to Tag_Statue at 11; 0 has no member.
 */
namespace MU.Define
{
	public enum EM_Tag
	{
		Tag_Player = 1,
		Tag_Monster,
		Tag_Npc,
		Tag_DropItem,
		Tag_User,
		Tag_Eudemon,
		Tag_Guard,
		Tag_Tomb,
		Tag_MapRune,
		Tag_MaskObj,
		Tag_Statue
	}
}

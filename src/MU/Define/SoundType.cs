/*
 * Eleven sound kinds from BackSound at 0 to FootStepSound at 10.
 */
namespace MU.Define
{
	public enum SoundType
	{
		BackSound,
		SceneSound,
		UISound,
		NpcSound,
		EventSound,
		UserSkillSound,
		BossSound,
		BeHitSound,
		ExtendEventSound,
		NormalMonsterSound,
		FootStepSound
	}
}

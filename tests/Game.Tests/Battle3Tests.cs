using MU.Common;
using MU.Define;
using Xunit;

namespace Game.Tests
{
	/// <summary>Enum members added under other names keep the original names' values and text keys.</summary>
	public class Battle3Tests
	{
		[Fact]
		public void PropertyAliasesKeepServerCodesAndOriginalTextKeys()
		{
			Assert.Equal(57, (int)EM_Property.DEF);
			Assert.Equal((int)EM_Property.ATTACK, (int)EM_Property.BELMEZA);
			// The property name key still reads the first-declared name for a shared code.
			Assert.Equal("Property_DEFENSE", Util.F_GetSpDesc(57));
			Assert.Equal("Property_ATTACK_RESTORE", Util.F_GetSpDesc((int)EM_Property.ATTACK_RECOVER_HP));
		}

		[Fact]
		public void SkillTriggerKindsMatchSkillData()
		{
			// Active skills carry q_trigger_type 0 in q_skill_model (as SkillTriggerType.SkillActive).
			Assert.Equal((int)SkillTriggerType.SkillActive, (int)EM_SkillType.ActiveSkill);
			Assert.Equal(1, (int)EM_SkillType.Pasitive);
		}
	}
}

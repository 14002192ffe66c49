namespace MU.Skill
{
	public class SkillMgr
	{
		private static SkillMgr m_Instance;
		public SkillModel V_SkillModel = new SkillModel();

		public static SkillMgr GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new SkillMgr();
			}
			return m_Instance;
		}
	}
}

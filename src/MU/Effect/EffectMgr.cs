namespace MU.Effect
{
	public class EffectMgr
	{
		private static EffectMgr m_Instance;
		public static EffectMgr GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new EffectMgr();
			}
			return m_Instance;
		}
	}
}

namespace MU.Scence.Battle
{
	public class MainUIFightStateMgr
	{
		private static MainUIFightStateMgr m_Instance;
		public static MainUIFightStateMgr GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new MainUIFightStateMgr();
			}
			return m_Instance;
		}
	}
}

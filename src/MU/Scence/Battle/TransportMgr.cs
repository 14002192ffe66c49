namespace MU.Scence.Battle
{
	public class TransportMgr
	{
		private static TransportMgr m_Instance;
		public static TransportMgr GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new TransportMgr();
			}
			return m_Instance;
		}
	}
}

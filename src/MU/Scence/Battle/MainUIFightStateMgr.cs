namespace MU.Scence.Battle
{
	/// <summary>
	/// Whether the main UI shows the fight state: the user is in a fight (it attacked or was
	/// attacked lately, as the server's state tells).
	/// </summary>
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

		public bool F_IsInFightState()
		{
			return BattleMgr.GetInstance().V_UserModel.V_IsInFight;
		}
	}
}

using Core.Net.Sockets;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Entity;
using UnityEngine;

namespace MU.Scence.Battle.EntityView
{
	/// <summary>
	/// One portal of the current map (a q_transfer row whose source is this map): it stands on its
	/// source range, and when the user walks into the range the change-map-by-move request for the
	/// transfer goes to the server once (again only after the user left the range).
	/// q_tran_from_range holds grid numbers separated by '_', ',' or ';': "x_y" (radius 2),
	/// "x_y_radius", or "x1_y1_x2_y2" (a rectangle).
	/// </summary>
	public class TransportView : MonoBehaviour
	{
		private const float V_DEFAULT_RADIUS = 2f;

		private CTransfer m_Cfg;
		private Rect m_Area;
		private Vector2 m_Center;
		private float m_Radius = -1f;
		private bool m_UserInside;

		public void F_Init(CTransfer pCfg)
		{
			m_Cfg = pCfg;
			string[] parts = string.IsNullOrEmpty(pCfg.q_tran_from_range) ? new string[0] : pCfg.q_tran_from_range.Split('_', ',', ';');
			float[] vals = new float[parts.Length];
			for (int i = 0; i < parts.Length; i++)
			{
				float.TryParse(parts[i], out vals[i]);
			}
			if (vals.Length >= 4)
			{
				m_Area = Rect.MinMaxRect(Mathf.Min(vals[0], vals[2]), Mathf.Min(vals[1], vals[3]), Mathf.Max(vals[0], vals[2]), Mathf.Max(vals[1], vals[3]));
				m_Center = m_Area.center;
			}
			else if (vals.Length >= 2)
			{
				m_Center = new Vector2(vals[0], vals[1]);
				m_Radius = vals.Length >= 3 ? vals[2] : V_DEFAULT_RADIUS;
			}
			else
			{
				// No range: the portal cannot be entered.
				enabled = false;
				return;
			}
			transform.position = EntityPos.F_Grid2World(m_Center);
		}

		private bool IsInside(Vector2 pGrid)
		{
			if (m_Radius >= 0f)
			{
				return Vector2.Distance(pGrid, m_Center) <= m_Radius;
			}
			return m_Area.Contains(pGrid);
		}

		private void Update()
		{
			if (m_Cfg == null)
			{
				return;
			}
			User user = BattleMgr.GetInstance().V_UserModel;
			if (user == null)
			{
				return;
			}
			bool inside = IsInside(user.V_GridPosition);
			if (inside && !m_UserInside)
			{
				ReqChangeMapByMoveMessage msg = new ReqChangeMapByMoveMessage();
				msg.line = (int)user.F_GetProperty(EM_Property.LINE);
				msg.tranId = m_Cfg.q_tran_id;
				SocketManager.GetInstance().F_SendMsg(msg);
			}
			m_UserInside = inside;
		}
	}
}

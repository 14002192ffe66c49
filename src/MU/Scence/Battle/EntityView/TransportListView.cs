/*
 * Builds one child GameObject carrying a TransportView for each transfer config entry whose source
 * map is the given map, keyed by transfer id. Repeat loads skip ids already built, so views
 * accumulate until F_ClearAll destroys every one and empties the dictionary.
 */
using System.Collections.Generic;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
namespace MU.Scence.Battle.EntityView
{
	public class TransportListView : Core.MVC.View 
	{

		private Dictionary<int , TransportView> m_DicTransportView = new Dictionary<int,TransportView>();

		public TransportListView ()
		{
		}


		/// <summary>
		/// 加载出当前传送门信息
		/// </summary>
		public void F_LoadTransport(int pCurrentMapId)
		{
			Dictionary<int , CTransfer> vTransferDic =  DBMgr.GetInstance().V_MapConfigDB.F_GetAllTransferInfo();
			if(vTransferDic.Count>0)
			{
				foreach(var vItem in vTransferDic)
				{
                    // Skips entries with a non-positive source map, entries for other maps, and
                    // ids already loaded, so calling twice for map 5 adds nothing the second time.
                    if (vItem.Value.q_tran_from_map <= 0 || vItem.Value.q_tran_from_map != pCurrentMapId || m_DicTransportView.ContainsKey(vItem.Value.q_tran_id))
					{
						continue;
					}
                    UnityEngine.GameObject gameObj = new UnityEngine.GameObject("Transport-" + vItem.Value.q_tran_id);
                    gameObj.transform.parent = this.gameObject.transform;
                    gameObj.AddComponent<UnityEngine.MeshRenderer>();
					//静态地图可能会出现重设地图的情况,只加载不卸载
					TransportView vTranView = gameObj.AddComponent<TransportView>();
					if (vTranView != null)
					{
						vTranView.F_Init(vItem.Value);
						// Only views that initialized are tracked here, so F_ClearAll destroys
						// only these.
						m_DicTransportView.Add(vItem.Value.q_tran_id, vTranView);
					}
				}
			}
		}


		public void F_ClearAll(params object[] pTransport)
		{
			foreach (var vItem in m_DicTransportView)
			{
				UnityEngine.GameObject 	vObj = vItem.Value.gameObject;
				if(vObj!=null)
				{
					UnityEngine.MonoBehaviour.Destroy(vObj);
				}

			}
			// Clearing lets the next F_LoadTransport rebuild every view, since the ContainsKey
			// check no longer matches.
			m_DicTransportView.Clear();
		}
	}
}

/*
 * Editor tool that places safe and neutral block markers as children of its own transform and
 * tracks each in a dictionary under a rising id. ClearWithoutCache and RemoveAll walk the child
 * list, so they also destroy markers that are not in the dictionary. Save exports only the tracked
 * markers. InitMapBlockRefresh must run before any marker's Remove, because Remove reaches this
 * object through the static instance.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

namespace MU.MapEdit
{
	//地图刷点工具
	public class MapBlockRefresh : MonoBehaviour{
		[UnityEngine.SerializeField]
		private GameObject safeBlockPrefab;
		[UnityEngine.SerializeField]
		private GameObject neutralityBlockPrefab;

		public int mapId;

		private Dictionary<int,MapBlockRefreshPoint> m_blockDic = new Dictionary<int, MapBlockRefreshPoint>();

		//点ID
		static int maxId = 0;	

		public static MapBlockRefresh instance;

		private GameObject InitSafePrefab()
		{
			GameObject go = GameObject.Instantiate (safeBlockPrefab);
			go.transform.parent = this.transform;
			return go;
		}

		private GameObject InitNeutralityPrefab()
		{
			GameObject go = GameObject.Instantiate(neutralityBlockPrefab);
			go.transform.parent = this.transform;
			return go;
		}


		int GetId()
		{
			maxId++;
			return maxId;
		}

		public void InitMapBlockRefresh()
		{
			if (null == instance) 
				instance = this;
		}

		//添加点
		public void AddSafeBlock(Vector3 pos)
		{
			GameObject point = InitSafePrefab ();
			point.transform.position = pos;
			// NameToLayer returns -1 when no layer named Safe is defined, and Unity does not
			// accept -1 as a layer.
			point.layer = LayerMask.NameToLayer ("Safe");
			MapBlockRefreshPoint pm = point.GetComponent<MapBlockRefreshPoint> ();
			if (null == pm)
				pm = point.AddComponent<MapBlockRefreshPoint> ();
			int id = GetId ();
			pm.id = id;
			pm.mapId = mapId;
			pm.type = MapBlockRefreshPoint.BlockType.Safe;
			pm.InitConfig ();
			m_blockDic [id] = pm;
		}

		public void AddNeutralityBlock(Vector3 pos)
		{
			GameObject point = InitNeutralityPrefab();
			point.transform.position = pos;
			point.layer = LayerMask.NameToLayer ("Neutrality");
			MapBlockRefreshPoint pm = point.GetComponent<MapBlockRefreshPoint> ();
			if (null == pm)
				pm = point.AddComponent<MapBlockRefreshPoint> ();
			int id = GetId ();
			pm.id = id;
			pm.mapId = mapId;
			// InitConfig reads only the transform and the radius, so setting type after it gives
			// the same result as in AddSafeBlock.
			pm.InitConfig ();
			pm.type = MapBlockRefreshPoint.BlockType.Neutrality;
			m_blockDic [id] = pm;
		}
		//移除点
		public void RemovePoint(int id)
		{
			if (m_blockDic.ContainsKey (id)) {
				m_blockDic [id].Release ();
				m_blockDic.Remove (id);
			}
		}
		//清除未缓存的点
		public void ClearWithoutCache()
		{
			// Walks the children from the end because DestroyImmediate removes each child at once,
			// which would shift the indices still to be visited.
			for (int i = this.transform.childCount - 1; i >= 0; i--) {
				Transform child = this.transform.GetChild (i);
				MapBlockRefreshPoint mo = child.gameObject.GetComponent<MapBlockRefreshPoint> ();
				if (mo != null && !m_blockDic.ContainsKey (mo.id)) {
					mo.Release ();
				}
			}
		}
		//移出所有点
		public void RemoveAll()
		{
			foreach (var block in m_blockDic.Values) {
				if (block != null)
					block.Release ();
			}
			// The tracked blocks are already destroyed at this point, so the loop below catches
			// only markers that were never entered in the dictionary.
			m_blockDic.Clear ();

			//删除剩下的节点
			for (int i = this.transform.childCount - 1; i >= 0; i--) {
				Transform child = this.transform.GetChild (i);
				MapBlockRefreshPoint ms = child.gameObject.GetComponent<MapBlockRefreshPoint> ();
				if (ms != null) {
					ms.Release ();
				}
			}
		}

		//导出配置
		public void  Save(string filePath)
		{
			List <string> content = new List<string> ();
			// Writes one line per tracked block in dictionary order, in the
			// id|mapId|radius|x|z|type form from GetStr.
			foreach (var kvp in this.m_blockDic) {
				string temp = kvp.Value.GetStr ();
				content.Add (temp);
			}
			File.WriteAllLines (filePath, content.ToArray (), System.Text.Encoding.UTF8);
		}
	}
}

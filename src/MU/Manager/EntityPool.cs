/*
 * Holds two reuse pools: loaded game objects tagged with their asset path, and UI View instances.
 * CheckIn parks an object, either reparented under an inactive root or deactivated as a view, and
 * CheckOut hands it back; AssetManager.F_GetAssetAndCheckPool tries CheckOut before loading.
 * Fullness is a weighted count where repeated names or paths add only 0.1. A full resource pool
 * evicts one path group, and a full view pool evicts views by name. Clear destroys everything
 * held.
 */
using UnityEngine;
using System.Collections.Generic;
using MU.Data;
using MU.Data.Config;
using Core.Timer;
using Core.MVC;

namespace MU.Manager {
	/// <summary>
	/// isKeep and LastCheckInTime let checkResFull spare a kept entry for 10 seconds after
	/// check-in. Clear destroys the wrapped object.
	/// </summary>
	public class GameObjectAndPath {
		public string path;
		public GameObject go;
		public bool isKeep;

		public float LastCheckInTime;

		public GameObjectAndPath() {}

		public void Clear() {
			if (go != null) {
				Object.Destroy (go);
			}
		}
	}
	/// <summary>
	/// 对象池管理器.
	/// </summary>
	public class EntityPool {

		#region singleton

		private static EntityPool _instance = null;
		public static EntityPool GetInstance() {
			if (_instance == null) {
				_instance = new EntityPool();
			}
			return _instance;
		}

		#endregion

		// \\\\\\\\资源////////

		public bool EnablePool = true;
		List<GameObjectAndPath> ResPool = new List<GameObjectAndPath>();
		private int RES_MAX_NUMBER = 30;//同时显示的最大数量
		private GameObject m_PoolRoot;

		// \\\\\\\\UI////////

		List<Core.MVC.View> pool = new List<Core.MVC.View>();
		private int MAX_NUMBER = 20;//同时显示的最大数量

		private Vector3 FarPoint = new Vector3(-9999, 9999, -9999);

		// 查看对象池有没有满
		// 对象池满后，是看同类型的（重复的对象最多的）将最早入池的移除，如果没有重复的，那把最早入池的干掉
		// PS：这里同类型的指预制（在Unity上面的预制，objA、objB、objC都是XXX资源包的xxx预制）

		Dictionary<string, bool> hasDic = new Dictionary<string, bool>();
		Dictionary<string, bool> hasResDic = new Dictionary<string, bool>();
		Dictionary<string, bool> toRemoveDic = new Dictionary<string, bool>();

		/// <summary>
		/// The first view with a name adds 1 and each repeat adds 0.1. For example, views A, A and
		/// B score 2.1, so the pool is full when the score reaches MAX_NUMBER.
		/// </summary>
		public bool isFull() {//重复是只记0.1，以防止一方独大
			hasDic.Clear();
			float number = 0f;
			for (int i = 0; i < pool.Count; i++) {
				if (pool[i] == null) {
					continue;
				}
				string objName = pool [i].name;
				if (hasDic.ContainsKey (objName)) {
					number += 0.1f;
				} else {
					hasDic.Add (objName, true);
					number += 1f;
				}
			}
			return number >= MAX_NUMBER;
		}

		public void F_SetPoolSize() {
			int RES_POOL_SIZE = 30;
			int UI_POOL_SIZE = 20;
			CGlobal pConfig = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(909);
			CGlobal pConfig2 = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(910);
			// A missing config entry gives 30 for either pool; otherwise its q_int_value becomes
			// the limit.
			RES_POOL_SIZE = pConfig == null ? 30 : pConfig.q_int_value;
			UI_POOL_SIZE = pConfig2 == null ? 30 : pConfig2.q_int_value;

			RES_MAX_NUMBER = RES_POOL_SIZE;
			MAX_NUMBER = UI_POOL_SIZE;
		}

		public void checkFull() {
			if (isFull()) {
				string toRemoveName = null;
				bool hasRepeat = false;
				// When the first slot holds a live view, every pooled view with that view's name
				// is destroyed and removed. The else branch runs only when the first slot is null
				// or already destroyed, and just drops that slot.
				if (pool.Count > 0 && pool[0] != null && pool[0].gameObject != null) {
					toRemoveName = pool[0].name;
					hasRepeat = true;
				}
				//没重复的就把第一个干掉
				if (hasRepeat) {
					pool.RemoveAll((view) => {
						if (view != null && view.gameObject != null && view.name == toRemoveName) {
							Object.Destroy(view.gameObject);
							return true;
						}
						return false;
					});
				} else {
					if (pool[0] != null && pool[0].gameObject != null) {
						Object.Destroy(pool[0].gameObject);
					}
					pool.RemoveAt(0);
				}
			}
		}

		// \\\\\\\\资源////////

		public bool isResFull() {//重复是只记0.1，以防止一方独大
			hasResDic.Clear();
			float number = 0f;
			for (int i = 0; i < ResPool.Count; i++) {
				GameObjectAndPath goPath = ResPool [i];
				if (goPath == null) {
					continue;
				}
				if (hasResDic.ContainsKey (goPath.path)) {
					number += 0.1f;
				} else {
					hasResDic.Add (goPath.path, true);
					number += 1f;
				}
			}
			return number >= RES_MAX_NUMBER;
		}

		/// <summary>
		/// Returns true when there is room to add. When the pool is full, it evicts one path group
		/// and returns false, so CheckIn destroys the incoming object instead of pooling it.
		/// </summary>
		public bool checkResFull() {
			if (isResFull()) {
				toRemoveDic.Clear();
				for (int i = 0; i < ResPool.Count; i++) {
					GameObjectAndPath goPath = ResPool [i];
					// A path is removable when its entry is not kept, or was checked in more than
					// 10 seconds ago. A later entry with the same path overwrites the flag of an
					// earlier one.
					if (!goPath.isKeep || Time.time - goPath.LastCheckInTime > 10f) {
						toRemoveDic [goPath.path] = true;
					} else {
						toRemoveDic [goPath.path] = false;
					}
				}
				string toRemoveString = null;
				foreach (string path in toRemoveDic.Keys) {
					if (toRemoveDic [path]) {
						toRemoveString = path;
						break;
					}
				}
				// Every entry with the chosen path is destroyed. For example, with A kept 3
				// seconds ago and B not kept, all B entries go.
				if (!string.IsNullOrEmpty (toRemoveString)) {
					ResPool.RemoveAll ((goPath) => {
						if (goPath != null && goPath.path == toRemoveString) {
							goPath.isKeep = false;
							goPath.Clear ();
							return true;
						}
						return false;
					});
				}
				return false;
			}
			return true;
		}

		// # 创建对象池的根节点
		public void F_CreateRoot(Transform pRoot) {
			// The root is made inactive, so anything parented under it by HideGo is hidden.
			m_PoolRoot = new GameObject("EntityPoolRoot");
			m_PoolRoot.transform.parent = pRoot;
			m_PoolRoot.transform.position = Vector3.zero;
			m_PoolRoot.transform.localRotation = Quaternion.identity;
			m_PoolRoot.transform.localScale = Vector3.one;
			Common.Util.SetActive(m_PoolRoot, false);
		}

		// # 带延时的回收(主要是特效延时关闭播放)
		public void CheckIn(GameObject go, string path, float delayTime, bool keep = false) {
			// The delay is in seconds and is passed in milliseconds. The check-in is skipped if
			// the object was destroyed during the wait.
			TimerHeap.AddTimer((uint)(delayTime * 1000), 0, () => {
				if (go != null) {
					CheckIn(go, path, keep);
				}
			});
		}

		bool IsInResPool(GameObject go, string path) {
			for (int i = 0; i < ResPool.Count; i++) {
				GameObjectAndPath resGo = ResPool [i];
				if (resGo.go == go && resGo.path == path) {
					return true;
				}
			}
			return false;
		}
		// 回收物体
		public void CheckIn(GameObject go, string path, bool keep = false) {
			if (this == null || go == null || string.IsNullOrEmpty (path)) {
				Debuger.Log ("放入对象池的物体为空" + path);
				return;
			}
			if (!EnablePool) {
				Object.Destroy(go);
				return;
			}
			// An object already pooled under the same path is only hidden again, never added
			// twice.
			if (IsInResPool (go, path)) {
				HideGo (go);
				return;
			}
			if (checkResFull()) {
				GameObjectAndPath resGo = new GameObjectAndPath ();
				resGo.path = path;
				resGo.go = go;
				resGo.isKeep = keep;
				resGo.LastCheckInTime = Time.time;

				HideGo (go);
				ResPool.Add (resGo);
			} else {
				Object.Destroy (go);
			}
		}

		// 取出物体
		public GameObject CheckOut(string path) {
			if (!EnablePool) {
				return null;
			}
			if (ResPool.Count <= 0) {
				return null;
			}
			// Returns the first live match in list order; returning right after Remove keeps the
			// enumeration valid.
			foreach (GameObjectAndPath resGo in ResPool) {
				if (resGo != null && resGo.go != null && resGo.path == path) {
					ResPool.Remove (resGo);
					ShowGo (resGo.go);
					return resGo.go;
				}
			}
			return null;
		}
			

		void ShowGo(GameObject go) {

		}
		void HideGo(GameObject go) {
			if (this == null) {
				return;
			}
			if (go != null && m_PoolRoot != null) {
				// World position is zeroed before reparenting, and assigning transform.parent
				// keeps that world position.
				go.transform.position = Vector3.zero;
				go.transform.parent = m_PoolRoot.transform;
			}
		}

		#region

		public void CheckIn(View view) {
			if (view == null ||view.gameObject == null) {
				Debuger.Log ("放入对象池的物体为空");
				return;
			}
			if (!EnablePool) {
				Object.Destroy(view.gameObject);
				return;
			}
			if (pool.Contains(view)) {
				return;
			}
			// Eviction runs before the new view is reset, hidden and added, so a full pool makes
			// room first.
			checkFull();
			view.F_Reset();
			HideView(view.gameObject);
			pool.Add(view);
		}
		/// <summary>
		/// 泛型方法取出view, 如果没有在指定路径找到prefab则取池中第一个同类型的
		/// </summary>
		/// <param name="PrefabPath">Prefab路径.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		public T CheckOut<T>(string PrefabPath =null) {
			object ret = null;
			if (!EnablePool) {
				return (T)ret;
			}
			if (pool.Count <= 0) {
				return (T)ret;
			}

			View tmp = null;

			// With no path, the first view of type T is returned. With a path, an exact
			// V_PrefabPath match wins; failing that, the last T in the list is returned.
			for (int i = 0; i < pool.Count; i++) {
				View view = pool [i];
				if (view != null) {
					if (view is T) {
						tmp = view;
						if (PrefabPath == null) {
							break;
						}
						if (view.V_PrefabPath == PrefabPath) {
							pool.Remove (view);
							ShowView (view.gameObject);
							return (T)(object)view;
						}
					}
				}
			}

			if (tmp != null) {
				pool.Remove (tmp);
				ShowView (tmp.gameObject);
				return (T)(object)tmp;
			}
			return (T)ret;
		}

		void ShowView(GameObject go) {
			Common.Util.SetActive(go, true);
		}
		void HideView(GameObject go) {
			Common.Util.SetActive(go, false);
		}

		#endregion

		/// <summary>
		/// 清除所有回收池Entity
		/// </summary>
		public void Clear() {
			for (int i = 0; i < pool.Count; i++) {
				View view = pool[i];
				if (view != null) {
					Object.Destroy(view.gameObject);
				}
			}
			pool.Clear();

			for (int i = 0; i < ResPool.Count; i++) {
				GameObjectAndPath goPath = ResPool [i];
				if (goPath != null) {
					goPath.Clear ();
				}
			}
			ResPool.Clear();
		}
	}
}

/*
 * Drives the camera that views a vertical row of island prefabs spaced 50 units apart along z, one
 * per dungeon layer. Init builds the islands and jumps to a layer. Drag calls (F_DragStart,
 * F_Drag, F_DragEnd) and F_Up/F_Down pick a target index and set newPos. Update then eases the
 * camera root there over at most tweenTime. When the move finishes, the controller raises
 * onTweenComplete with the 1-based layer and restarts the bobbing tween on the current island
 * only.
 */
using System.Collections.Generic;
using Core.Asset;
using MU.Data.Config;
using MU.EffectMake;
using MU.Manager;
using MU.UI;
using UnityEngine;



namespace MU.UI
{
	public class IslandController : BaseMonoBehaviour
	{
		/// <summary>
		/// Spacing between islands, used both to place island prefabs and to convert camera z into
		/// an island index.
		/// </summary>
		const int m_Offset = 50;
		/// <summary>
		/// Camera root z that frames the first island; island i is framed at m_minZ + m_Offset * i,
		/// e.g. index 3 gives -114 + 150 = 36.
		/// </summary>
		const float m_minZ = -114f;

		public UnityEngine.Camera V_Subcamera
		{
			get
			{
				return m_Camera;
			}
		}
		/// <summary>
		/// 1-based layer number, e.g. m_CurIndex 0 reports 1; this is the value passed to
		/// onTweenComplete.
		/// </summary>
		public int V_CurIndex
		{
			get
			{
				return m_CurIndex + 1;
			}
		}

		public event IntDelegate onTweenComplete;
		[UnityEngine.SerializeField] private Camera m_Camera;
		[UnityEngine.SerializeField] private Transform m_CameraRoot;
		[UnityEngine.SerializeField] private GameObject m_IslandPrefab;
		[UnityEngine.SerializeField] private Transform m_ObjRoot;

		private List<MagicHollowItem> m_ObjList;
		private int m_CurIndex;
		private Vector3 m_defaultPos;

		private int m_MaxIndex;
		private int m_DungeonNum;
		private int tweenIdx = 0;

		private bool isMoving = false;
		private float m_time = 0;
		private float tweenTime = 0.5f;
		private float subZ = 0;
		/// <summary>
		/// Camera z for the last island, set in Init from the island count; drag limits and
		/// F_DragEnd clamp against it.
		/// </summary>
		private float m_maxZ = 0;
		private float newSubZ = 0;
		private Transform m_RootTrans;
		private float tweenTimer = 0;
		private bool isPosChange = false;
		private int dynamicIdx = 0;
		private int curGroupIdx = 0;
		
		private int preIdx = 0;
		/// <summary>
		/// Target camera root position shared by RefreshIslandLayer, F_DragEnd, F_Up and F_Down;
		/// Update eases toward it while isMoving is set.
		/// </summary>
		Vector3 newPos = Vector3.zero;
		


		#region data
		class IslandData{
			public bool lockState = false;
			public bool seletedState = false;
			public bool destroyState = false;
			public int innerIdx = 0;
			public int groupIdx = 0;
			public Vector3 localPos = Vector3.zero;
			public Vector3 localAgl = Vector3.zero;
			/// <summary>
			/// Places a layer at z = m_Offset * (layer - 1) with the same 180 degree yaw InitIsland
			/// gives the prefabs; if the config lookup returns null, the defaults stay at zero.
			/// </summary>
			public IslandData(int layer)
			{
				CMiracleislandBase isBase = MU.Manager.DBMgr.GetInstance().V_DungeonConfigDB.F_GetMiracleConfigByKey(layer);
				if(isBase!=null)
				{
					groupIdx = isBase.q_groups;
					innerIdx = layer - 1;
					localPos = new Vector3(0, 0, m_Offset * innerIdx);
					localAgl = new Vector3(0, 180f, 0);
				}
			}
			public void Set(bool l,bool s,bool d)
			{
				lockState = l;
				seletedState = s;
				destroyState = d;
			}
		}
		Dictionary<int, IslandData> m_IslandData = new Dictionary<int, IslandData>();
		List<MagicHollowItem> m_IslandItemList = new List<MagicHollowItem>();
		#endregion
		EffectMake.CameraRotation m_preCamera;

		protected override void Awake()
		{
			base.Awake();
			m_defaultPos = m_CameraRoot.transform.localPosition;
			m_RootTrans = m_CameraRoot.transform;
			// Remembers the previously registered FaceCamera rotation so OnDestroy can hand it
			// back after this view's camera takes over.
			m_preCamera = FaceCamera.V_CameraRote;
			FaceCamera.SetCameraRot(m_Camera.gameObject);
		}

		void Start()
		{

			// Only the first condition guards m_Camera; for aspects up to 16:9 the viewport is
			// widened past 1, e.g. 4:3 gives width 1 + (1.778 - 1.333) ≈ 1.44.
			if (m_Camera != null && Screen.height != 0 && (float)Screen.width / Screen.height <= 16f / 9f)
			{

				m_Camera.rect = new Rect(0, 0, 1f + (16f / 9f - (float)Screen.width / Screen.height), 1f);
			}
			else
			{
				m_Camera.rect = new Rect(0, 0, 1f, 1f);
				// Wider screens keep a full viewport and narrow the field of view linearly with
				// the aspect excess, e.g. aspect 2.0 gives about 17 - 6.64 * 0.222 ≈ 15.5.
				m_Camera.fieldOfView = -6.636752f * ((float)Screen.width / Screen.height - 16f / 9f) + 17f;
			}
		}
		void Update()
		{
			if (isMoving)
			{
				if (m_time != 0)
				{
					tweenTimer += Time.deltaTime;
					// The lerp factor tweenTimer * 2 grows each frame and reaches 1 after half a
					// second, so the camera lands on newPos no later than that.
					m_RootTrans.localPosition = Vector3.Lerp(m_RootTrans.localPosition, newPos, tweenTimer * 2);
					m_time -= Time.deltaTime;
					// The move ends when the 0.5 s budget runs out or the camera is within 0.001,
					// then snaps exactly to newPos so later index arithmetic sees a whole multiple
					// of m_Offset.
					if(m_time <= 0 || Vector3.Distance(m_RootTrans.localPosition,newPos) < 0.001f)
					{
						m_time = 0;
						isMoving = false;
						tweenTimer = 0;
						m_RootTrans.localPosition = newPos;
						if (onTweenComplete != null) {
							onTweenComplete(V_CurIndex);
						}
						DoTween();
					}
				}
			}
			if (isPosChange)
			{
				subZ = m_RootTrans.localPosition.z - m_minZ;
				dynamicIdx = (int)subZ / m_Offset;
				if(preIdx != dynamicIdx)
				{
					preIdx = dynamicIdx;
					OnIdxChange(dynamicIdx);
				}
			}
		}

		void OnIdxChange(int idx)
		{
			if(idx <= 2)
			{
				for(int i = 0;i<m_IslandItemList.Count;i++)
				{
					
				}
			}else if(idx >= 7)
			{

			}
		}

		/// <summary>
		/// Jumps straight to a 1-based layer with no easing, updates every island's state effect,
		/// and fires onTweenComplete immediately as if a move had finished.
		/// </summary>
		public void RefreshIslandLayer(int newLayer)
		{
			m_CurIndex = newLayer - 1;
			newPos = new Vector3(m_defaultPos.x, m_defaultPos.y, m_minZ + m_Offset * m_CurIndex);
			m_RootTrans.localPosition = newPos;
			RefreshEff();
			if (onTweenComplete != null)
			{
				onTweenComplete(V_CurIndex);
			}
			DoTween();
		}
		void OnDestroy()
		{
			if (m_preCamera != null)
			{
				FaceCamera.SetCameraRot(m_preCamera.gameObject);
			}
		}
		void RefreshEff()
		{
			for (int i = 0; i < m_ObjList.Count; i++)
			{
				// Islands before the current one show the destroy effect, the current one
				// selected, later ones locked.
				m_ObjList[i].F_SetSeleted(i == m_CurIndex);
				m_ObjList[i].F_SetLock(i > m_CurIndex);
				m_ObjList[i].F_SetDestroy(i < m_CurIndex);
			}
		}
		/// <summary>
		/// 初始化岛屿
		/// </summary>
		/// <param name="CurLayer">当前层数</param>
		/// <param name="DungeonNum">岛屿数量</param>
		public void Init(int CurLayer, int DungeonNum)
		{
			this.m_DungeonNum = DungeonNum;
			InitIsland();
			RefreshIslandLayer(CurLayer);
			m_maxZ = m_minZ + m_Offset * (DungeonNum - 1);
			
		}
		public void RefreshIslandData(int l)
		{
			if(m_IslandData.ContainsKey(l))
			{
				int group = m_IslandData[l].groupIdx;
			
				foreach(var kvp in m_IslandData)
				{
					int k = kvp.Key;
					IslandData value = kvp.Value;
					// Marks every layer above l as locked, l itself as selected and every layer
					// below as destroyed; nothing changes when l is unknown.
					value.Set(l < k, l == k, l > k);
				}
			}
		}
		
		private void InitIsland()
		{
			m_ObjList = new List<MagicHollowItem>();

			for (int i = 0; i < m_DungeonNum; i++)
			{

				GameObject island = Instantiate(m_IslandPrefab);

				island.SetActive(true);
				island.transform.parent = m_ObjRoot;
				island.transform.localPosition = new Vector3(0, 0, m_Offset * i);
				island.transform.localEulerAngles = new Vector3(0, 180f, 0);
				island.transform.localScale = Vector3.one;
				// Island names are 1-based, matching V_CurIndex rather than m_CurIndex.
				island.name = (i + 1).ToString();
				MagicHollowItem _item = island.GetComponent<MagicHollowItem>();

				// The road effect is hidden on the last island only.
				_item.F_ShowRoadEff(i != m_DungeonNum - 1);
				if (_item != null)
				{
					m_ObjList.Add(_item);
				}
			}
		}

		private void InitIslandData()
		{
			var dic = DBMgr.GetInstance().V_DungeonConfigDB.AllIslandConfig;
			if (dic != null)
			{
				foreach (var kvp in dic)
				{
					int k = kvp.Key;
					List<CMiracleislandBase> v = kvp.Value;
					for (int i = 0; i < v.Count; i++)
					{
						if (!m_IslandData.ContainsKey(v[i].q_id))
						{
							IslandData data = new IslandData(v[i].q_id);
							m_IslandData.Add(v[i].q_id, data);
						}
					}
				}
			
			}
		}

		private void DoTween()
		{
			for (int i = 0; i < m_ObjList.Count; i++)
			{
				m_ObjList[i].F_DoTween(i == m_CurIndex);
			}
		}
		private void StopAllTweener()
		{
			for (int i = 0; i < m_ObjList.Count; i++)
			{
				m_ObjList[i].F_DoTween(false);
			}
		}

		/// <summary>
		/// Cancels any easing in progress without raising onTweenComplete and stops every island's
		/// tween until a move completes.
		/// </summary>
		public void F_DragStart()
		{
			isMoving = false;
			m_time = 0;
			tweenTimer = 0;
			StopAllTweener();
		}

		public void F_Drag(Vector2 delta)
		{
			// Once the camera has been dragged past either end, further drags are ignored until
			// F_DragEnd snaps it back into range.
			if (m_RootTrans.localPosition.z > m_maxZ || m_RootTrans.localPosition.z < m_minZ)
			{
				return;
			}
			// Moves the camera 0.4 units per unit of vertical drag, opposite to the drag
			// direction.
			m_CameraRoot.transform.localPosition += new Vector3(0f, 0f, -delta.y * 0.4f);
		}

		public void F_DragEnd()
		{
			if (m_RootTrans.localPosition.z < m_minZ)
			{
				newPos = new Vector3(m_defaultPos.x, m_defaultPos.y, m_minZ);
				m_CurIndex = 0;
			}	
			else if (m_RootTrans.localPosition.z > m_maxZ)
			{
				newPos = new Vector3(m_defaultPos.x, m_defaultPos.y, m_maxZ);
				m_CurIndex = m_DungeonNum - 1;
			}
			else
			{
				// Rounds to the nearest island, e.g. z = 20 gives dis 134, index 2 and remainder
				// 34 (0.68 ≥ 0.5), so the index becomes 3 and the target is z = 36.
				int dis =(int)( m_RootTrans.localPosition.z - m_minZ);
				int localPosIndex = dis / m_Offset;
				float y = dis % m_Offset;
				float per = y / 50f;
				if (per >= 0.5f)
				{
					localPosIndex++;
				}
				// Rounding up from beyond the last island would give m_DungeonNum, so the index is
				// pulled back to the last island.
				if(localPosIndex == m_DungeonNum)
				{
					localPosIndex--;
				}else if(localPosIndex < 0)
				{
					localPosIndex = 0;
				}
				newPos = new Vector3(m_defaultPos.x, m_defaultPos.y, m_minZ + m_Offset * localPosIndex);
				m_CurIndex = localPosIndex;
			}
			
			isMoving = true;
			m_time = tweenTime;
		}

		/// <summary>
		/// Steps one island forward; ignored at the last island or while a move is running, and the
		/// new island's tween starts when Update finishes the move.
		/// </summary>
		public void F_Up()
		{
			if (m_CurIndex == m_DungeonNum - 1)
			{
				return;
			}

			if (isMoving)
			{
				return;
			}
			m_CurIndex++;
			isMoving = true;
			newPos = new Vector3(m_defaultPos.x, m_defaultPos.y, m_minZ + m_Offset * m_CurIndex);
			m_time = tweenTime;
			StopAllTweener();
			
		}
		/// <summary>
		/// Mirror of F_Up: steps one island back, ignored at the first island or mid-move.
		/// </summary>
		public void F_Down()
		{
			if (m_CurIndex == 0)
			{
				return;
			}

			if (isMoving)
			{
				return;
			}
			m_CurIndex--;
			isMoving = true;

			newPos = new Vector3(m_defaultPos.x, m_defaultPos.y, m_minZ + m_Offset * m_CurIndex);
			m_time = tweenTime;
			StopAllTweener();
		
		}
	}
}

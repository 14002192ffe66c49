using System.Collections.Generic;
using Core.Panel;
using MU.Bag;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.UI.functionOpen;
using UnityEngine;

namespace MU.UI.EquipMake
{
	/// <summary>
	/// The gem inlay tab of the equipment window. It lists the worn equipment that has sockets
	/// (its socket count is q_gem_num of the q_gem_equip row for its step, part and unique level)
	/// with its free sockets, the sockets of the selected one (socket i is position i) and the
	/// bag's gems (items of q_gem). A bag gem is inlaid in the selected equipment's first free
	/// socket (720201); a filled socket opens WinGemStoneUpdate, which upgrades or unloads that
	/// gem. The server's answers (GemStoneNetLogic) and bag changes redraw the page.
	/// CheckIsEquipCanInlay (run when the window opens) works out whether a gem could be inlaid
	/// now: a worn equipment has a free socket while the bag holds a gem; the answer is kept in
	/// V_CanInlay.
	/// </summary>
	public class PanelStoneInlay : Core.Panel.BaseTabPanel
	{
		public static bool V_CanInlay;

		[SerializeField]
		private UIGrid m_EquipGrid;
		[SerializeField]
		private GameObject m_EquipItemPrefab;
		[SerializeField]
		private UIGrid m_SocketGrid;
		[SerializeField]
		private GameObject m_SocketPrefab;
		[SerializeField]
		private UIGrid m_GemGrid;
		[SerializeField]
		private GameObject m_GemItemPrefab;

		private List<StoneInlayItem> m_EquipItems = new List<StoneInlayItem>();
		private List<StoneInlayItem> m_Sockets = new List<StoneInlayItem>();
		private List<StoneInlayItem> m_GemItems = new List<StoneInlayItem>();
		private long m_SelectId;

		protected override void Start()
		{
			base.Start();
			Init(BagMgr.GetInstance().V_BagModel);
			BindModel(EM_BagEventType.AddBagItem, OnChange);
			BindModel(EM_BagEventType.ChangeBagItem, OnChange);
			BindModel(EM_BagEventType.RemoveBagItem, OnChange);
			BattleMgr.GetInstance().V_UserModel.AddEventHandlerEx(EM_PlayerEvent.GemStoneStateChange, OnChange);
			BattleMgr.GetInstance().V_UserModel.AddEventHandlerEx(EM_PlayerEvent.EquInfoChange, OnChange);
		}

		protected override void OnDestroy()
		{
			BattleMgr.GetInstance().V_UserModel.RemoveEventHandleEx(EM_PlayerEvent.GemStoneStateChange, OnChange);
			BattleMgr.GetInstance().V_UserModel.RemoveEventHandleEx(EM_PlayerEvent.EquInfoChange, OnChange);
			base.OnDestroy();
		}

		void OnEnable()
		{
			F_Refresh();
		}

		private void OnChange(params object[] pArgs)
		{
			F_Refresh();
		}

		/// <summary>The worn equipment that has sockets, in the order of its parts.</summary>
		private static List<CEquipItem> GetSocketEquips()
		{
			List<CEquipItem> list = new List<CEquipItem>();
			Dictionary<EM_EquWearType, CEquipItem> equips = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
			List<EM_EquWearType> kinds = new List<EM_EquWearType>(equips.Keys);
			kinds.Sort();
			for (int i = 0; i < kinds.Count; i++)
			{
				if (GetSocketNum(equips[kinds[i]]) > 0)
				{
					list.Add(equips[kinds[i]]);
				}
			}
			return list;
		}

		/// <summary>The bag's gems, by cell.</summary>
		private static List<CItemBase> GetBagGems()
		{
			List<CItemBase> list = new List<CItemBase>();
			Dictionary<int, CGem> gems = DBMgr.GetInstance().V_GemStoneDB.GetAllGemStone();
			Dictionary<int, CItemBase> pack = BagMgr.GetInstance().V_BagModel.F_GetAllPackInfo();
			List<int> cells = new List<int>(pack.Keys);
			cells.Sort();
			for (int i = 0; i < cells.Count; i++)
			{
				CItemBase item = pack[cells[i]];
				if (item != null && gems.ContainsKey(item.V_ModelID))
				{
					list.Add(item);
				}
			}
			return list;
		}

		/// <summary>The first socket of the equipment that holds no gem; -1 when all are filled.</summary>
		private static int GetFirstFreeSocket(CEquipItem pEquip)
		{
			int socketCount = GetSocketNum(pEquip);
			for (int i = 0; i < socketCount; i++)
			{
				if (!pEquip.V_GemInfo.ContainsKey(i))
				{
					return i;
				}
			}
			return -1;
		}

		private static int GetSocketNum(CEquipItem pEquip)
		{
			if (pEquip == null || pEquip.V_Cfg == null)
			{
				return 0;
			}
			CGemEquip gemEquip = DBMgr.GetInstance().V_GemStoneDB.F_GetGemEquipInfo(pEquip.V_Cfg.q_equip_steplv, pEquip.V_Cfg.q_kind, pEquip.V_Cfg.q_set_uniquelevel);
			return gemEquip != null ? gemEquip.q_gem_num : 0;
		}

		/// <summary>Redraws the equipment list (keeping the selection), its sockets and the bag's gems.</summary>
		public void F_Refresh()
		{
			if (m_EquipItemPrefab == null)
			{
				return;
			}
			List<CEquipItem> equips = GetSocketEquips();
			CEquipItem select = null;
			for (int i = 0; i < equips.Count; i++)
			{
				StoneInlayItem row = GetRow(m_EquipItems, m_EquipItemPrefab, m_EquipGrid, i, OnClickEquip);
				row.F_Refresh(equips[i]);
				row.V_Id = equips[i].V_ID;
				row.F_SetNumTxt(F_GetFreeSocketNum(equips[i]).ToString());
				if (equips[i].V_ID == m_SelectId)
				{
					select = equips[i];
				}
			}
			HideRows(m_EquipItems, equips.Count);
			if (select == null && equips.Count > 0)
			{
				select = equips[0];
			}
			m_SelectId = select != null ? select.V_ID : 0;
			int sockets = GetSocketNum(select);
			for (int i = 0; i < sockets; i++)
			{
				StoneInlayItem socket = GetRow(m_Sockets, m_SocketPrefab, m_SocketGrid, i, OnClickSocket);
				socket.V_Position = i;
				GemInfo gem;
				if (select.V_GemInfo.TryGetValue(i, out gem))
				{
					socket.F_Refresh(gem.itemModelId);
				}
				else
				{
					socket.ClearItemData();
				}
			}
			HideRows(m_Sockets, sockets);
			List<CItemBase> gems = GetBagGems();
			for (int i = 0; i < gems.Count; i++)
			{
				StoneInlayItem row = GetRow(m_GemItems, m_GemItemPrefab, m_GemGrid, i, OnClickGem);
				row.F_Refresh(gems[i]);
				row.V_Id = gems[i].V_ID;
				row.F_SetNum(gems[i].V_Num);
			}
			HideRows(m_GemItems, gems.Count);
			CheckIsEquipCanInlay();
		}

		/// <summary>Row pIndex of a list (made from the template, named by its index), shown.</summary>
		private StoneInlayItem GetRow(List<StoneInlayItem> pRows, GameObject pTemplate, UIGrid pGrid, int pIndex, System.Action<StoneInlayItem> pOnClick)
		{
			if (pTemplate.activeSelf)
			{
				pTemplate.SetActive(false);
			}
			if (pIndex >= pRows.Count)
			{
				GameObject go = Object.Instantiate(pTemplate);
				go.name = pIndex.ToString();
				go.transform.SetParent(pGrid != null ? pGrid.transform : pTemplate.transform.parent, false);
				StoneInlayItem item = go.GetComponent<StoneInlayItem>();
				item.V_OnClick += pOnClick;
				pRows.Add(item);
				if (pGrid != null)
				{
					pGrid.Reposition();
				}
			}
			pRows[pIndex].gameObject.SetActive(true);
			return pRows[pIndex];
		}

		private static void HideRows(List<StoneInlayItem> pRows, int pShown)
		{
			for (int i = pShown; i < pRows.Count; i++)
			{
				pRows[i].gameObject.SetActive(false);
			}
		}

		private CEquipItem GetSelect()
		{
			return BattleMgr.GetInstance().V_UserModel.F_GetEquipItemByID(m_SelectId);
		}

		private void OnClickEquip(StoneInlayItem pItem)
		{
			m_SelectId = pItem.V_Id;
			F_Refresh();
		}

		/// <summary>A filled socket opens the gem's upgrade window; an empty one does nothing.</summary>
		private void OnClickSocket(StoneInlayItem pSocket)
		{
			CEquipItem equip = GetSelect();
			if (equip == null || !equip.V_GemInfo.ContainsKey(pSocket.V_Position))
			{
				return;
			}
			long equipId = equip.V_ID;
			int position = pSocket.V_Position;
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinGemStoneUpdate, true, view =>
			{
				((WinGemStoneUpdate)view).F_SetGem(equipId, position);
			});
		}

		/// <summary>A bag gem goes into the selected equipment's first free socket; none free sends nothing.</summary>
		private void OnClickGem(StoneInlayItem pGem)
		{
			CEquipItem equip = GetSelect();
			int position = equip != null ? GetFirstFreeSocket(equip) : -1;
			if (position < 0)
			{
				return;
			}
			BattleMgr.GetInstance().V_GemStoneNetLogic.F_ReqEquipInsertGemMessage(equip.V_ID, pGem.V_Id, (byte)position);
		}

		public static bool CheckIsEquipCanInlay()
		{
			V_CanInlay = HasGemInBag() && HasFreeSocket();
			return V_CanInlay;
		}

		/// <summary>Free sockets of an equipment: its socket count less the gems it carries.</summary>
		public static int F_GetFreeSocketNum(CEquipItem pEquip)
		{
			if (pEquip == null)
			{
				return 0;
			}
			int free = GetSocketNum(pEquip) - pEquip.V_GemInfo.Count;
			return free > 0 ? free : 0;
		}

		private static bool HasFreeSocket()
		{
			Dictionary<EM_EquWearType, CEquipItem> equips = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
			foreach (CEquipItem equip in equips.Values)
			{
				if (F_GetFreeSocketNum(equip) > 0)
				{
					return true;
				}
			}
			return false;
		}

		private static bool HasGemInBag()
		{
			return GetBagGems().Count > 0;
		}
	}
}

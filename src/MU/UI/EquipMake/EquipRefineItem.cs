/*
 * Drives one slot in the equipment refine list. F_RefreshState picks which of four panels to show
 * from a part's state code. F_RefreshItem binds an equipment item and rebuilds its refine
 * attribute rows, their enable flags and the refine material cost. F_RefreshAttribute fills
 * m_AttributeList with washed attributes, then open empty slots, then closed slots up to
 * m_MaxPropertyNum, and keeps each attribute type at the index it held before.
 * UpdateAttributeEnable reads the open and lock flags of those rows, so it runs after that
 * rebuild. OnClick branches on the same state code: it selects the item, shows a level tip,
 * requests opening the part, or selects by part.
 */
using UnityEngine;
using System.Collections.Generic;

using System.Linq;
using MU.Common;
using MU.Manager;
using MU.Data.Config;
using MU.Bag;
using MU.Property;
namespace MU.UI.EquipMake
{
	public class EquipRefineItem : MU.UI.Base.ItemIconBase
	{
		[SerializeField]
		GameObject m_SelectBg;
		[SerializeField]
		GameObject m_ItemShow;
		[SerializeField]
		UILabel m_NameLabel;
		[SerializeField]
		UILabel m_OpenNum;
		[SerializeField]
		GameObject m_WearIcon;
		[SerializeField]
		GameObject m_RareIcon;
		
		[SerializeField]
		GameObject m_NoOpen;
		//等级不足 
		[SerializeField]
		UILabel m_NoOpenName;
		[SerializeField]
		UILabel m_OpenLevel;

		[SerializeField]
		GameObject m_CanOpen;
		[SerializeField]
		UILabel m_CanOpenName;

		[SerializeField]
		GameObject m_NoWear;
		[SerializeField]
		UILabel m_NoWearName;
        [SerializeField]
        GameObject m_OpenEffect;

		/// <summary>
		/// State code set by F_RefreshState. 0 shows the item and its rows, 1 the level
		/// requirement, 2 the openable panel and 3 the m_NoWear panel; OnClick branches on the same
		/// values. It starts at 1 and falls back to 1 when a null state is passed.
		/// </summary>
		int m_iState = 1;
		int m_iKindId;
		int m_OpenLevelNum;
		int m_OpenPropertyNum;
		int m_OpenGold;
		int m_LockGold;
		int m_GoldQualityNum;
		int m_GoldQuality;
        long m_EquipId;
        /// <summary>
        /// Row count that F_RefreshAttribute pads to. The default of 4 applies until F_RefreshState
        /// copies the part's V_MaxNum into it.
        /// </summary>
        int m_MaxPropertyNum = 4;

		PanelEquipRefine m_EquipRefineView;
		
		CEquipItem m_Item;


		

		public int V_iKindId
		{
			get{return m_iKindId;}	
			set{m_iKindId = value;}
		}
		public int V_OpenLevelNum
		{
			get{return m_OpenLevelNum;}
		}

		/// <summary>
		/// Returns the bound item's wash score, or 0 when no item is bound.
		/// </summary>
		public int V_iScorce
		{
			get {
				if(null!=m_Item)
				{
					return m_Item.V_WashScore;
				}
				return 0;
			}
		}
		public int V_OpenGold
		{
			get{return m_OpenGold;}
		}

		public int V_LockGold
		{
			get{return m_LockGold;}
		}

		public int V_OpenPropertyNum
		{
			get{return m_OpenPropertyNum;}
		}

        public int V_MaxPropertyNum
        {
            get { return m_MaxPropertyNum; }
        }

		public int V_GoldQualityNum
		{
			get{return m_GoldQualityNum;}
		}
		public int V_GoldQuality
		{
			get{return m_GoldQuality;}
		}

		public int V_iState
		{
			get{return m_iState;}
		}
        public long V_EquipId
        {
            get { return m_EquipId; }
        }

		/// <summary>
		/// Copies the part's state, level, cost and row limit, hides all four panels, then shows
		/// only the one matching the state code; an unknown code leaves all four hidden. Case 0
		/// rebuilds rows from whichever item is currently bound.
		/// </summary>
		public void F_RefreshState(MU.Scence.Battle.Model.PartRefineInfo State)
		{
			if(null!=State)
			{
				m_iState = State.V_State;
				m_iKindId = State.V_PartId;
				m_OpenGold = State.V_OpenGold;
				m_OpenLevelNum = State.V_OpenLevel;
				m_MaxPropertyNum = State.V_MaxNum;
				m_ItemShow.SetActive(false);
				m_NoOpen.SetActive(false);
				m_CanOpen.SetActive(false);
				m_NoWear.SetActive(false);
				switch(m_iState)
				{
				case 0:
					m_ItemShow.SetActive(true);
					F_RefreshAttribute();
					UpdateAttributeEnable();
					break;
				case 1:
					m_NoOpen.SetActive(true);
					m_NoOpenName.text = RoleInfoText.m_XiLianBuWei + UtilItem.F_GetPart(m_iKindId);
					// The [#s1] placeholder in the text template is replaced by the required
					// level.
					m_OpenLevel.text =  RoleInfoText.m_JueSeDengJiDaoDa.Replace("[#s1]",""+State.V_OpenLevel);
					break;
				case 2:
					m_CanOpen.SetActive(true);
					m_CanOpenName.text = RoleInfoText.m_XiLianBuWei + UtilItem.F_GetPart(m_iKindId);
                    // The open effect is reset here; OnClick turns it on for case 2.
                    m_OpenEffect.SetActive(false);
					break;
				case 3:
					m_NoWear.SetActive(true);
					m_NoWearName.text = RoleInfoText.m_XiLianBuWei + UtilItem.F_GetPart(m_iKindId);
					break;
				}
			}
			else
			{
				m_iState = 1;
			}
		}
        /// <summary>
        /// Reports whether any unlocked row has quality at or above the bag model's rare threshold.
        /// Locked rows are ignored, so locking every such row makes this false.
        /// </summary>
        public bool F_HasRare()
        {
            int star = BagMgr.GetInstance().V_BagModel.F_GetRareQuality();
            for (int i = 0; i < m_AttributeList.Count; ++i )
            {
                if(m_AttributeList[i].v_quality >= star && m_AttributeList[i].v_bLock == false)
                {
                    return true;
                }
            }
            return false;
        }


		/// <summary>
		/// Does nothing for a null item. Rows are rebuilt before the enable pass and the material
		/// lookup, because both of those read m_AttributeList.
		/// </summary>
		public void F_RefreshItem(CEquipItem item,bool bHave,int kindId)
		{
			
			if(null!=item)
			{
                m_EquipId = item.V_ID;
				m_iKindId = kindId;
				m_Item = item;
				base.F_Refresh(item);
				F_RefreshStrengthLv(item.V_StrengLv);
				m_WearIcon.SetActive(bHave);
                F_RefreshAttribute();
                UpdateAttributeEnable();
                F_RefineMat();
			}
		}

		/// <summary>
		/// Rebuilds the rows from the bound item; a null item leaves the list untouched.
		/// </summary>
		public void F_RefreshAttribute()
		{
			if(null!=m_Item)
			{
                // Maps each non-empty attribute type to the first index it had in the old list;
                // the reorder step below uses this map.
                Dictionary<int, int> dic = new Dictionary<int, int>();
                for (int i = 0; i < m_AttributeList.Count;++i )
                {
                    if (m_AttributeList[i].v_attType > 0 && !dic.ContainsKey(m_AttributeList[i].v_attType))
                    {
                        dic.Add(m_AttributeList[i].v_attType, i);
                    }                    
                }
				m_AttributeList.Clear();
				// The open slot count is the item's V_WashNum, floored at 0.
				m_OpenPropertyNum = 0;
                if (m_Item.V_WashNum > m_OpenPropertyNum)
				{
                    m_OpenPropertyNum = m_Item.V_WashNum;
				}
				// V_WashLock holds locked attribute types joined by '_'. Each piece goes through
				// int.Parse, so a non-numeric piece throws.
				string[] lockArr = null;
                if(!string.IsNullOrEmpty(m_Item.V_WashLock))
				{
                    lockArr = m_Item.V_WashLock.Split('_');
				}
				List<int> choseList = new List<int>();
				if(lockArr != null && lockArr.Length > 0)
				{
					for(int i=0;i<lockArr.Length;++i)
					{
						choseList.Add(int.Parse(lockArr[i]));
					}
				}
                Dictionary<int, int> washInfo = UtilItem.F_GetWashAttrs(m_Item);
                if (washInfo.Count > 0)
                {
                    foreach (int attrType in washInfo.Keys)
                    {
                        EquipRefineAttribute att = new EquipRefineAttribute();
                        m_AttributeList.Add(att);
                        att.v_attType = attrType;
                        att.v_attValue = washInfo[attrType];
                        att.v_bOpen = true;
                        CRefineAttribute refineDb = MU.Manager.DBMgr.GetInstance().V_ItemConfigDB.F_GetRefineAttribute(attrType, washInfo[attrType]);
						if(null!=refineDb)
						{
							att.v_quality = refineDb.q_quality;
							att.v_ShowRange = refineDb.q_value_range;
						}
						// A row is locked when its type appears in the lock list.
						if(choseList.Contains(att.v_attType))
							att.v_bLock = true;
						else	att.v_bLock = false;
                    }
                }
				
				
				// Pads with open empty rows until the open count is reached; nothing is added if
				// the item already has more washed attributes than V_WashNum. Example: V_WashNum
				// 2, one washed attribute and max 4 give [washed, empty open, closed, closed].
				for (int i = m_AttributeList.Count; i < m_OpenPropertyNum; ++i)
				{
					EquipRefineAttribute att = new EquipRefineAttribute();					
					att.v_attType = 0;
					att.v_attValue = 0;
					att.v_bLock = false;
					att.v_bOpen = true;
					att.v_quality = 0;
					att.v_ShowRange = string.Empty;
					m_AttributeList.Add(att);
				}

				if (m_AttributeList.Count < m_MaxPropertyNum)
				{
					for(int i=m_AttributeList.Count;i<m_MaxPropertyNum;++i)
					{
						EquipRefineAttribute att = new EquipRefineAttribute();
						// Index 0 is reached only when there are no washed attributes and no open
						// slots, so the first row is open even then.
						if(i == 0)
						{
							att.v_bOpen = true;
						}
						else
						{
							att.v_bOpen = false;
						}
						att.v_attType = 0;
						att.v_attValue = 0;
						att.v_bLock = false;
						att.v_quality = 0;
						att.v_ShowRange = string.Empty;
						m_AttributeList.Add(att);
					}
				}

                // Puts each type back at its remembered index, then fills the remaining gaps in
                // order with the leftovers. For example, old [belmeza, def, -, -] and new wash {hp,
                // def} give [hp, def, -, -].
                if (m_AttributeList.Count > 0)
                {
                    EquipRefineAttribute[] newArray = new EquipRefineAttribute[m_AttributeList.Count];
                    for (int i = 0; i < newArray.Length; ++i )
                    {
                        newArray[i] = null;
                    }
                    // Rows whose type was not in the old list go to this leftover list, and so do
                    // all empty and closed rows. The null gaps equal the leftovers in number, so
                    // the row count does not change.
                    List<EquipRefineAttribute> List = new List<EquipRefineAttribute>();
                    for (int i = 0; i < m_AttributeList.Count; ++i)
                    {
                        bool bAssign = false;
                        if (dic.ContainsKey(m_AttributeList[i].v_attType))
                        {
                            int pos = dic[m_AttributeList[i].v_attType];
                            // Skips an old index beyond the new length, which can occur when the
                            // list got shorter.
                            if (pos < newArray.Length)
                            {
                                if (newArray[pos] == null)
                                {
                                    newArray[pos] = m_AttributeList[i];
                                    bAssign = true;
                                }
                            }
                        }
                        if (!bAssign)
                        {
                            List.Add(m_AttributeList[i]);
                        }
                    }

                    m_AttributeList.Clear();

                    for (int i = 0; i < newArray.Length; ++i)
                    {
                        if (newArray[i] == null)
                        {
                            if (List.Count > 0)
                            {
                                m_AttributeList.Add(List[0]);
                                List.RemoveAt(0);
                            }
                        }
                        else
                        {
                            m_AttributeList.Add(newArray[i]);
                        }
                    }              
                }

				// Shows the open slot count through the [#s1] placeholder.
				m_OpenNum.text = RoleInfoText.m_YiKaiQiCao.Replace("[#s1]",""+m_OpenPropertyNum);
			}
		}

        private System.Collections.Generic.List<EquipRefineAttribute> m_AttributeList = new System.Collections.Generic.List<EquipRefineAttribute>();

        public System.Collections.Generic.List<EquipRefineAttribute> V_AttributeList
        {
            get { return m_AttributeList; }
        }

        /// <summary>
        /// Marks every row enabled, then disables open empty rows. Open rows that are empty or
        /// unlocked are candidates, and when exactly one candidate remains it is disabled too.
        /// Example: three open washed rows with two locked leave one candidate, which is disabled.
        /// Closed rows stay enabled.
        /// </summary>
        private void UpdateAttributeEnable()
        {
            System.Collections.Generic.List<EquipRefineAttribute> idlist = new List<EquipRefineAttribute>();
            for (int i = 0; i < m_AttributeList.Count; ++i)
            {
                m_AttributeList[i].v_bEnable = true;
                if (m_AttributeList[i].v_bOpen)
                {
                    if (m_AttributeList[i].v_attType == 0)
                    {
                        m_AttributeList[i].v_bEnable = false;
                        idlist.Add(m_AttributeList[i]);
                    }
                    else
                    {
                        if (!m_AttributeList[i].v_bLock)
                        {
                            idlist.Add(m_AttributeList[i]);
                        }
                    }
                }
            }
            if (idlist.Count == 1)
            {
                idlist[0].v_bEnable = false;
            }
        }

		/// <summary>
		/// Returns the row with the given type, otherwise the first empty row, otherwise null.
		/// </summary>
		private EquipRefineAttribute GetAttribute(int attType)
		{
			for (int i = 0; i < m_AttributeList.Count; ++i)
			{
				if(m_AttributeList[i].v_attType == attType)
				{
					return m_AttributeList[i];
				}
			}

			for(int i=0;i<m_AttributeList.Count;++i)
			{
				if(0 == m_AttributeList[i].v_attType)
					return m_AttributeList[i];
			}
			return null;
		}

		CPackItem m_RefineMat; 
		int m_iNeedMatNum; 

		public CPackItem V_RefineMat
		{
			get{return m_RefineMat;}
		}
		public int V_NeedMatNum
		{
			get{return m_iNeedMatNum;}
		}

		/// <summary>
		/// Reads the refine material from a global config string as an item id and a needed count
		/// separated by '_'. The created item's own count is set to 1 for display. If the config is
		/// missing, the previous material and count remain.
		/// </summary>
		public void F_RefineMat()
		{
			if(null!=m_Item)
			{
				int type = (int)m_Item.V_EquipType;
				int lockNum = 0;
				for(int i=0;i<m_AttributeList.Count;++i)
				{
					if(m_AttributeList[i].v_bLock)
						lockNum++;
				}
				CGlobal gloDB = MU.Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(9378);
                if (null != gloDB)
                {
                    m_RefineMat = new CPackItem(int.Parse(gloDB.q_string_value.Split('_')[0]));
                    m_iNeedMatNum = int.Parse(gloDB.q_string_value.Split('_')[1]);
					m_RefineMat.V_Num = 1;
                }
				
			}
		}

		public CEquipItem V_Item
		{
			get{return m_Item;}
			set{m_Item = value;}
		}

		public string V_Name
		{
			get{return this.gameObject.name;}
			set{this.gameObject.name =value;}
		}

		/// <summary>
		/// Inserts "+lv" three characters before the end of the name when the level is positive and
		/// the name is longer than two characters. Example: a 6-character name with lv 5 gets "+5"
		/// after its third character.
		/// </summary>
		public void F_RefreshStrengthLv(int lv)
		{
			string name = F_GetName();
			if(!string.IsNullOrEmpty(name) && lv>0)
			{
				int index = name.Length;
				if(index>2)
				{
					name = name.Insert(index-3,string.Format("+{0}",lv));
				}
			}
			m_NameLabel.text = name;
		}

		public void F_SetSelect(bool isSelect)
		{
			m_SelectBg.SetActive(isSelect);
		}

		
		public void F_SetEquipRefineView(PanelEquipRefine view)
		{
			m_EquipRefineView = view;
		}
		
		/// <summary>
		/// Clears the item reference and destroys this GameObject immediately, so the component
		/// must not be used afterwards.
		/// </summary>
		public void Release()
		{
			m_Item = null;
			GameObject.DestroyImmediate(this.gameObject);
		}

		protected override void OnClick()
		{
            
			switch (m_iState)
			{
			case 0:
				if(null!=m_EquipRefineView)
				{
					m_EquipRefineView.F_SetSelectItem(m_EquipId);
				}
				break;
			case 1:
				//打开等级不足
				string tip = string.Empty;
                // The message template's [#s1] is filled with the required level; if the message
                // is missing, an empty tip is still shown.
                MU.Data.Config.CSystemmessage systip = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(164008);
				if(null!=systip)
				{
					tip = systip.q_system_message.Replace("[#s1]",""+m_OpenLevelNum);
				}
				Core.Panel.UIManager.GetInstance().F_ShowTips(MU.Define.EM_TipsType.SystemTips,new object[]{tip}, false, true);
				break;
			case 2:
                // Sends the open request for this part and plays the effect for one second.
                // CancelInvoke drops any pending hide, so repeated clicks restart the timer.
                MU.Bag.BagMgr.GetInstance().V_EquipMakNetLogic.F_ReqNOpenDefineMessage(m_iKindId);
                m_OpenEffect.SetActive(true);
                CancelInvoke();
                Invoke("HideOpenEffect", 1.0f);
				break;
			case 3:
				if(null!=m_EquipRefineView)
				{
					m_EquipRefineView.F_SetSelectItemByPart(m_iKindId);
				}
				break;
			}
			
		}

        /// <summary>
        /// Called by name through Invoke from OnClick.
        /// </summary>
        private void HideOpenEffect()
        {
            m_OpenEffect.SetActive(false);
        }
	}
}

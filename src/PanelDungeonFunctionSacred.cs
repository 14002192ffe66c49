/*
 * Shows a fixed set of sacred monster item objects in a dungeon and passes monster info updates to
 * them. While enabled, it listens for the AthenaMonsterInfoMessage event. The first message makes
 * all items visible and builds a lookup from each item's default config id to its object. Each
 * monster is then routed to its item by prototype id.
 */
using UnityEngine;
using System.Collections.Generic;
using MU.Data.Net;
using MU.Define;

public class PanelDungeonFunctionSacred : MonoBehaviour
{
	public GameObject[] m_ItemList;
       
	/// <summary>
	/// Keeps the flag and every item object's active state in step.
	/// </summary>
	public void SetVisible(bool vIsVisible)
	{
        _isVisible = vIsVisible;
       
        foreach ( GameObject go in m_ItemList )
        {
            go.SetActive(vIsVisible);
        }
	}

    public bool GetVisible()
    {
        return _isVisible;
    }
    private bool _isVisible;
	void Start()
	{
        //fix attribute panel depth
        MU.UI.MainUIView panelMainUI = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MU.UI.MainUIView;
        if (panelMainUI != null)
        {
            UIPanel mainPanel = panelMainUI.GetComponent<UIPanel>();
            UIPanel curPanelMain = transform.parent.GetComponent<UIPanel>();
            if (mainPanel != null && curPanelMain != null)
            {
                // For example, a main depth of 10 gives this panel 9, so it draws just beneath the
                // main UI.
                curPanelMain.depth = mainPanel.depth - 1;

            }
        }
	}

    void OnEnable()
    {
        MU.Manager.EventMgr.GetInstance().AddEventHandler(MU.Define.EM_EventType.AthenaMonsterInfoMessage.ToString(), OnHandleAthenaMonsterInfoMessage);
    }

    void OnDisable()
    {
        // Paired with OnEnable, so the handler is only registered while the object is enabled.
        MU.Manager.EventMgr.GetInstance().RemoveEventHandler(MU.Define.EM_EventType.AthenaMonsterInfoMessage.ToString(), OnHandleAthenaMonsterInfoMessage);
    }
    /// <summary>
    /// Built once, on the first message; with duplicate config ids the later item wins.
    /// </summary>
    private Dictionary<int, GameObject> _id2SacredPerson;
    void OnHandleAthenaMonsterInfoMessage(params object[] arg1)
    {
        ResAthenaMonsterInfoMessage data = arg1[0] as ResAthenaMonsterInfoMessage;

        if (false == GetVisible())
        {
            SetVisible(true);
        }
       
        
        if (null == _id2SacredPerson)
        {
            _id2SacredPerson = new Dictionary<int, GameObject>();
            for ( int i = 0; i < m_ItemList.Length; ++i )
            {
                PanelDungeonFunctionSacredItem item = m_ItemList[i].GetComponent<PanelDungeonFunctionSacredItem>();
                _id2SacredPerson[item.m_DefaultConfigId] = m_ItemList[i];
            }
        }
        for (int i = 0; i < data.monsters.Count; i++)
        {
            AthenaMonsterInfoBean info = data.monsters[i];
            GameObject go = null;

            if (_id2SacredPerson.TryGetValue(info.monsterPrototype, out go))
            {
                if (info != null && go != null)
                {
                    // SendMessage calls OnHandleAthenaMonsterInfoBean on any script attached to
                    // the item object.
                    go.SendMessage("OnHandleAthenaMonsterInfoBean",info);
                }
            }
            else
            {
                // An unmatched prototype is only logged, and the remaining monsters are still
                // processed.
                Debuger.LogError("===========================id:" + info.monsterPrototype + " can not find");
            }
        }
    }
	// Update is called once per frame
	void Update()
	{

	}
}

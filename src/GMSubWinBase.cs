/*
 * Base class for GM sub-windows. F_InitGMBtns clones one GMItemBtn per GM config id into the grid
 * and points each button back at this window. A click returns through OnClickGmBtn, which sends
 * the configured command text to the server as a GmCommandMessage; subclasses override it to
 * change the text before calling SendGMMsg.
 */
using MU.Data.Config;
using MU.Data.Net;
using UnityEngine;
using System.Collections.Generic;

using Core.Net.Sockets;
using MU.Manager;

public class GMSubWinBase : BaseMonoBehaviour
{
    [SerializeField]
    protected UIGrid m_Grid;
    [SerializeField]
    protected GameObject m_BtnPrefab;

    /// <summary>
    /// An id with no config entry sends nothing.
    /// </summary>
    public virtual void OnClickGmBtn(int idx)
    {
        var info = DBMgr.GetInstance().V_GMConfigDB.F_GetGMInfo(idx);
        if(info != null)
        {
            string content = info.q_button_function;
            SendGMMsg(content);
        }
    }
    public void F_InitGMBtns(List<int> lst)
    {
        for (int i = 0; i < lst.Count; ++i)
        {
            int gmId = lst[i];
            CrateGMBtn(i, gmId);
        }
        // Repositions once after all buttons are parented instead of once per button.
        m_Grid.Reposition();
    }

    private void CrateGMBtn(int idx,int gmId)
    {
        GameObject btnObj = GameObject.Instantiate(m_BtnPrefab);
        if (null != btnObj)
        {
            btnObj.SetActive(true);
            btnObj.transform.parent = m_Grid.transform;
            btnObj.transform.localScale = Vector3.one;
            btnObj.transform.localPosition = Vector3.zero;

            GMItemBtn baseItem = btnObj.GetComponent<GMItemBtn>();
            if (null != baseItem)
            {
                baseItem.F_SetParent(this);
                baseItem.F_Refresh(gmId);
            }
        }
    }

    public void SendGMMsg(string txt)
    {
        GmCommandMessage msg = new GmCommandMessage();
        msg.command = txt;
        SocketManager.GetInstance().F_SendMsg(msg);
    }
}

/*
 * One selectable row of the cross-world list. F_MsgIn stores the server and shows its name, and a
 * button click picks that server and closes the list.
 */
using UnityEngine;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using Core.Panel;
using MU.Define;
public class WinSelCrossWorldItem : MonoBehaviour {

    [SerializeField]
    private UIButton m_btn;
    [SerializeField]
    private UILabel m_name;

    private CrossWorldServer pData;

    public void F_MsgIn(CrossWorldServer pServerInfo)
    {
        pData = pServerInfo;

        if(pServerInfo != null)
        {
            m_name.text = pServerInfo.V_Name;
        }
    }

	void Start()
    {
        EventDelegate.Add(m_btn.onClick, onChooseClick);
	}

    void onChooseClick()
    {
        // A click is ignored until F_MsgIn has supplied server data.
        if(pData != null)
        {
            CrossServerMgr.GetInstance().V_NetLogic.F_SelWorldServer(pData.V_ServerId);
            UIManager.GetInstance().F_CloseWin(EM_WinType.WinSelCrossWorld);
        }
    }
}

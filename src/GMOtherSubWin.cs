/*
 * Builds three extra GM buttons in Awake, each pairing a label with an action that reads the
 * shared input box. The actions jump to the panel named in the input, send the input as a raw
 * GmCommandMessage, or write the stored push client id (or "no cid" when it is empty) into the
 * input. Buttons are cloned from a prefab under the grid, and the grid is repositioned once at the
 * end.
 */
using MU.Data.Net;
using MU.Tool;
using UnityEngine;
using System;
using System.Collections.Generic;

using Core.Net.Sockets;

public class GMOtherSubWin : BaseMonoBehaviour
{
    /// <summary>
    /// Label text and click action for one generated button.
    /// </summary>
    public class Info
    {
        public string name;
        public Action onClick;
        public Info(string name,Action onClick)
        {
            this.name = name;
            this.onClick = onClick;
        }
    }
    [SerializeField]
    private UIInput m_Input;

    [SerializeField]
    protected UIGrid m_Grid;
    [SerializeField]
    protected GameObject m_BtnPrefab;

    protected override void Awake()
    {
        var lst = new List<Info>();
        lst.Add(new Info(Localization.Get("script_GMOtherSubWin_desc"), () => { MU.Common.Util.F_FastToOtherPanel(m_Input.value); }));
        lst.Add(new Info("GM", () => { SocketManager.GetInstance().F_SendMsg(new GmCommandMessage{ command = m_Input.value }); }));
        lst.Add(new Info(Localization.Get("script_GMOtherSubWin_desc0"), () => { m_Input.value = string.IsNullOrEmpty(PhoneMsgReceiver.s_getuiClientId)? "no cid" : PhoneMsgReceiver.s_getuiClientId; }));

        foreach (var info in lst)
        {

            var obj = GameObject.Instantiate(m_BtnPrefab);
            obj.SetActive(true);
            obj.transform.parent = m_Grid.transform;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;

            obj.GetComponentInChildren<UILabel>(true).text = info.name;
            // The lambdas read m_Input when clicked, so each action uses the text in the box at
            // that moment.
            EventDelegate.Add(obj.GetComponentInChildren<UIButton>(true).onClick, info.onClick.Invoke);
        }

        m_Grid.Reposition();
    }
}

/*
 * Sends the text typed into the input field to the server as a command message, then clears and
 * deselects the field so an empty field sends nothing on the next call.
 */
using MU.Data.Net;
using Core.Net.Sockets;
using UnityEngine;
using Core.Panel;
using MU.Data.Config;
using MU.UI;
using MU.Scence.Battle;
using MU.Define;

public class GmInputView : BaseMonoBehaviour
{
    [SerializeField]
    private UIInput m_GMInput;

    public void SendGMMessage()
    {
        string command = m_GMInput.value;
        if (string.IsNullOrEmpty(command))
        {
            return;
        }

        GmCommandMessage gmCommand = new GmCommandMessage();
        gmCommand.command = m_GMInput.value;

        SocketManager.GetInstance().F_SendMsg(gmCommand);

        m_GMInput.value = string.Empty;
        m_GMInput.isSelected = false;
    }
}

/*
 * Holds the fields of one chat message: channel type starting at NONE, display, private-name and
 * content text, v_viptype, equipment objects, voice id and time.
 */
using System.Collections.Generic;
using MU.Define;

namespace MU.Scence.Battle.Model
{
    public class ChatCache
    {
        public EM_ChatType v_ChatType = EM_ChatType.NONE;
        public string v_ShowText = string.Empty;
        public string v_PrivateName = string.Empty;
        public int v_viptype;
        public string v_Content = string.Empty;
        public List<object> v_EquipItemList = new List<object>();
        public long v_VoiceMsgId;
        public int v_VoiceMsgTime;
    }
}

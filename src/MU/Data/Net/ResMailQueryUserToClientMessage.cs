/*
 * Response message with id 124106 that reports whether a queried player exists, as the field
 * comment below gives, together with the role name string. The error code byte is written before
 * the name and read back in the same order.
 */
using UnityEngine;

namespace MU.Data.Net
{
    public class ResMailQueryUserToClientMessage : Message
    {
        //结果:0,不存在,1存在
        private byte _btErrorCode;
        //玩家角色名
        private string _szName;
        public byte btErrorCode { get { return _btErrorCode; } set { _btErrorCode = value; } }
        public string szName { get { return _szName; } set { _szName = value; } }
        public ResMailQueryUserToClientMessage()
        {
        }
        protected override bool writing()
        {
            writeByte(btErrorCode);
            writeString(szName);
            return true;
        }
        public override int getId()
        {
            return 124106;
        }
        /// <summary>
        /// Like getServer, this returns null, as in the other mail messages here.
        /// </summary>
        public string getQueue()
        {
            return null;
        }
        public string getServer()
        {
            return null;
        }
        protected override bool reading()
        {
            btErrorCode = readByte();
            szName = readString();

            return true;
        }
    }
}

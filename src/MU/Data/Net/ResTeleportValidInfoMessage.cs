/*
 * Carries two lists back to back: a short-prefixed run of int ids, then a short-prefixed run of
 * TeleportBean entries. reading takes the first count and that many ints before it touches the
 * second count, so the two blocks must stay in this order. Both lists start empty and are filled
 * by appending.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    ///<summary>
    ///可传送的传送阵信息协议
    ///
    ///@version generate
    ///
    ///</summary>
    public class ResTeleportValidInfoMessage : Message
    {
        ///<summary>
        ///传送阵 id
        ///</summary>
        private List<int> _ids = new List<int>();
        ///<summary>
        ///未达成条件
        ///</summary>
        private List<TeleportBean> _conditionUncompleted = new List<TeleportBean>();

        public ResTeleportValidInfoMessage()
        {
        }

        public List<int> ids
        {
            get
            {
                return this._ids;
            }
            set
            {
                this._ids = value;
            }
        }

        public List<TeleportBean> conditionUncompleted
        {
            get
            {
                return this._conditionUncompleted;
            }
            set
            {
                this._conditionUncompleted = value;
            }
        }

        protected override bool writing()
        {

            // For ids 3 and 7 plus one bean, the stream is count 2, the ints 3 and 7, count 1,
            // then that bean's bytes. Empty lists write only two zero counts.
            writeShort(ids.Count);
            for (int i = 0; i < ids.Count; i++){
                writeInt(ids[i]);
            }

            writeShort(conditionUncompleted.Count);
            for (int i = 0; i < conditionUncompleted.Count; i++){
                writeBean(conditionUncompleted[i]);
            }

            return true;
        }

        public override int getId()
        {
            return 101121;
        }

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

            {
                // Each block declares its own length inside braces, so the two counts do not
                // collide. Each loop appends to a list that starts empty, so a fresh instance
                // holds only the decoded values.
                short length = readShort();
                for (short i = 0; i < length; i++){
                    ids.Add(readInt());
                }
            }

            {
                short length = readShort();
                for (short i = 0; i < length; i++){
                    conditionUncompleted.Add(readBean<TeleportBean>());
                }
            }

            return true;
        }
    }
}

/*
 * Sends a list of TitleInfo beans as a short count followed by each bean. reading takes the count
 * and appends that many decoded beans to infos. getId reports a fixed int for this class.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    ///<summary>
    ///称号信息
    ///
    ///
    ///@version generate
    ///</summary>
    public class ResTitleInfoMessage : Message
    {
        ///<summary>
        ///称号信息
        ///</summary>
        private List<TitleInfo> _infos = new List<TitleInfo>();

        public ResTitleInfoMessage()
        {
        }

        public List<TitleInfo> infos
        {
            get
            {
                return this._infos;
            }
            set
            {
                this._infos = value;
            }
        }

        protected override bool writing()
        {

            // An empty list writes only a count of 0, and reading then adds nothing.
            writeShort(infos.Count);
            for (int i = 0; i < infos.Count; i++){
                writeBean(infos[i]);
            }

            return true;
        }

        public override int getId()
        {
            return 529211;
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
                // Appends to infos, so decoding into a fresh instance yields exactly the beans
                // that were sent. Each TitleInfo must consume its own int, byte and int before the
                // next one starts.
                short length = readShort();
                for (short i = 0; i < length; i++){
                    infos.Add(readBean<TitleInfo>());
                }
            }

            return true;
        }
    }
}

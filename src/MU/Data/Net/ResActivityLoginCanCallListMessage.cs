/*
 * Carries the list of players who can be called, as PlayerInfoForLoginCall beans. writing sends a
 * short count and then each bean through writeBean, and reading appends that many decoded beans to
 * the list already held. getId returns the constant, and getQueue and getServer return null.
 */
using System.Collections.Generic;
using System;

namespace MU.Data.Net
{
    public class ResActivityLoginCanCallListMessage : Message
    {
        // ---------------------------------------
        private List<PlayerInfoForLoginCall> _canCallList = new List<PlayerInfoForLoginCall>();

        //----------------------------------------
        public ResActivityLoginCanCallListMessage()
        {

        }

        public List<PlayerInfoForLoginCall> canCallList
        {
            get { return _canCallList; }
            set { _canCallList = value; }
        }

        //------------------------------------------
        protected override bool writing()
        {
            // The list is the only body field, so the count followed by its beans is the entire
            // payload.
            writeShort(canCallList.Count);
            for (int i = 0; i < canCallList.Count; i++)
            {
            writeBean(canCallList[i]);
            }
            return true;
        }

        public override int getId()
        {	//122208
            return 122208;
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
            int canCallListSize=readShort();
            for (int i=0;i<canCallListSize;i++)
            {
                canCallList.Add(readBean<PlayerInfoForLoginCall>());
            }
            return true;
        }
    }
}

/*
 * Carries the list of players already called, as PlayerInfoForLoginCall beans. writing sends a
 * short count and then each bean, and reading appends that many decoded beans to the list already
 * held. getId returns the constant, and getQueue and getServer return null.
 */
using System.Collections.Generic;
using System;

namespace MU.Data.Net
{
    public class ResActivityLoginCalledListMessage : Message
    {
        // ---------------------------------------
        private List<PlayerInfoForLoginCall> _calledList = new List<PlayerInfoForLoginCall>();

        //----------------------------------------
        public ResActivityLoginCalledListMessage()
        {

        }

        public List<PlayerInfoForLoginCall> calledList
        {
            get { return _calledList; }
            set { _calledList = value; }
        }

        //------------------------------------------
        protected override bool writing()
        {
            writeShort(calledList.Count);
            for (int i = 0; i < calledList.Count; i++)
            {
            writeBean(calledList[i]);
            }
            return true;
        }

        public override int getId()
        {	//122210
            return 122210;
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
            // The count sets how many beans are decoded. A count of 0 leaves calledList as it was.
            int calledListSize=readShort();
            for (int i=0;i<calledListSize;i++)
            {
                calledList.Add(readBean<PlayerInfoForLoginCall>());
            }
            return true;
        }
    }
}

/*
 * Request message whose whole payload is one Int32 npcid, so writing and reading each handle just
 * that value. getId returns a constant of its own, and getQueue and getServer return null.
 */
using System;
namespace MU.Data.Net
{
    public class ReqStoreClearUpMessage : Message
    {

        private Int32 _npcid;
        public Int32 npcid
        {
            get { return _npcid; }
            set { _npcid = value; }
        }



        public ReqStoreClearUpMessage()
        {
        }
        protected override bool writing()
        {
            writeInt(npcid);
            return true;
        }


        public override int getId()
        {
            return 112202;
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
            this.npcid = readInt();
            return true;
        }

    }

}

/*
 * Message with one Int32 skillModelId, written and read with the Int methods. It has the same
 * payload as the start-level-up message and differs only in its getId constant. getQueue and
 * getServer return null.
 */
using System;
namespace MU.Data.Net
{
    public class SkillRemoveMessage : Message
    {

        private Int32 _skillModelId;
        public Int32 skillModelId
        {
            get { return _skillModelId; }
            set { _skillModelId = value; }
        }



        public SkillRemoveMessage()
        {
        }
        protected override bool writing()
        {
            writeInt(skillModelId);
            return true;
        }


        public override int getId()
        {
            return 107104;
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
            this.skillModelId = readInt();
            return true;
        }

    }

}

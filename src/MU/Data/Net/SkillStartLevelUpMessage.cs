/*
 * Message carrying one Int32 skillModelId and nothing else, so writing and reading each handle
 * that one value. Its getId constant sets it apart from the equally shaped remove message.
 * getQueue and getServer return null.
 */
using System;
namespace MU.Data.Net
{
    public class SkillStartLevelUpMessage : Message
    {

        private Int32 _skillModelId;
        public Int32 skillModelId
        {
            get { return _skillModelId; }
            set { _skillModelId = value; }
        }



        public SkillStartLevelUpMessage()
        {
        }
        protected override bool writing()
        {
            writeInt(skillModelId);
            return true;
        }


        public override int getId()
        {
            return 107103;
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

/*
 * Carries one int skill model id, written with writeInt and read with readInt. getId reports a
 * fixed int for this class.
 */
namespace MU.Data.Net
{
    ///<summary>
    ///通知获得钻戒技能,要刷技能栏
    ///
    ///
    ///@version generate
    ///</summary>
    public class ResTreasureDiamondSkillMessage : Message
    {
        ///<summary>
        ///技能 modelId
        ///</summary>
        private int _skillModelId;

        public ResTreasureDiamondSkillMessage()
        {
        }

        public int skillModelId
        {
            get
            {
                return this._skillModelId;
            }
            set
            {
                this._skillModelId = value;
            }
        }

        /// <summary>
        /// The body is this single int. It reads as 0 if it was never set.
        /// </summary>
        protected override bool writing()
        {

            writeInt(skillModelId);

            return true;
        }

        public override int getId()
        {
            return 700324;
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

            skillModelId = readInt();

            return true;
        }
    }
}

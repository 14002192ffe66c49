/*
 * Pairs a player id long with a title int, written and read in that order. getId reports a fixed
 * int for this class.
 */
namespace MU.Data.Net
{
    ///<summary>
    ///同步角色当前的称号
    ///
    ///@version generate
    ///
    ///</summary>
    public class ResRoundTitleMessage : Message
    {
        private long _playerId;
        ///<summary>
        ///称号 modelId
        ///</summary>
        private int _title;

        public ResRoundTitleMessage()
        {
        }

        public long playerId
        {
            get
            {
                return this._playerId;
            }
            set
            {
                this._playerId = value;
            }
        }

        public int title
        {
            get
            {
                return this._title;
            }
            set
            {
                this._title = value;
            }
        }

        /// <summary>
        /// Unlike the other title messages here, this payload starts with a player id, so it ties
        /// the title to a specific player rather than sending a bare title id.
        /// </summary>
        protected override bool writing()
        {

            writeLong(playerId);
            writeInt(title);

            return true;
        }

        public override int getId()
        {
            return 529222;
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

            // The long must be read before the int, because the fields differ in width.
            playerId = readLong();
            title = readInt();

            return true;
        }
    }
}

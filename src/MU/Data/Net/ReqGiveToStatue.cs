/*
 * Carries a player id and a type for a statue action. writing emits the long player id and then
 * the int type, and reading restores them in the same order. getId returns this message's
 * constant, and getQueue and getServer return null.
 */
namespace MU.Data.Net
{
    public class ReqGiveToStatue : Message
    {
        // ---------------------------------------
        private long _playerId;
        private int _type;

        //----------------------------------------
        public ReqGiveToStatue()
        {

        }

        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        //------------------------------------------
        protected override bool writing()
        {
            // The long comes before the int, and reading has to keep the same long-then-int
            // sequence or every later value is misread.
            writeLong(playerId);
            writeInt(type);
            return true;
        }

        public override int getId()
        {	//139500
            return 139500;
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
            playerId = readLong();
            type = readInt();
            return true;
        }
    }
}

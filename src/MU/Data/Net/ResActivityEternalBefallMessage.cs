/*
 * Carries a world level, an end time and a display string. writing sends them as an int, a long
 * and a string, and reading restores them in that same order. getId returns the constant, and
 * getQueue and getServer return null.
 */
namespace MU.Data.Net
{
    public class ResActivityEternalBefallMessage : Message
    {
        // ---------------------------------------
        private int _worldLevel;
        private long _endTime;
        private string _clientShow;

        //----------------------------------------
        public ResActivityEternalBefallMessage()
        {

        }

        public int worldLevel
        {
            get { return _worldLevel; }
            set { _worldLevel = value; }
        }

        public long endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        public string clientShow
        {
            get { return _clientShow; }
            set { _clientShow = value; }
        }

        //------------------------------------------
        protected override bool writing()
        {
            writeInt(worldLevel);
            writeLong(endTime);
            // clientShow is the only variable-length field and is written last. Anything added
            // after it has to be read after readString as well.
            writeString(clientShow);
            return true;
        }

        public override int getId()
        {	//700094
            return 700094;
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
            worldLevel = readInt();
            // endTime is a long here, so it is read with readLong, not readInt.
            endTime = readLong();
            clientShow = readString();
            return true;
        }
    }
}

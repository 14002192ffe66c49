/*
 * Carries a total score and a time left as two ints. writing sends totalScore and then leftTime,
 * and reading restores them in the same order. getId returns the constant, and getQueue and
 * getServer return null.
 */
namespace MU.Data.Net
{
    public class ResActivityMagicianCeremondScoreBigBangMessage : Message
    {
        // ---------------------------------------
        private int _totalScore;
        private int _leftTime;

        //----------------------------------------
        public ResActivityMagicianCeremondScoreBigBangMessage()
        {

        }

        public int totalScore
        {
            get { return _totalScore; }
            set { _totalScore = value; }
        }

        /// <summary>
        ///秒
        /// </summary>
        public int leftTime
        {
            get { return _leftTime; }
            set { _leftTime = value; }
        }

        //------------------------------------------
        protected override bool writing()
        {
            writeInt(totalScore);
            // Both fields are ints, so only their order tells them apart when read. Swapping these
            // two calls would exchange score and time on the reading side.
            writeInt(leftTime);
            return true;
        }

        public override int getId()
        {	//700105
            return 700105;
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
            totalScore = readInt();
            leftTime = readInt();
            return true;
        }
    }
}

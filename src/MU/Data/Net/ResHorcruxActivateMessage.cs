/*
 * Message carrying one HorcruxBean, which writing serializes through writeBean and reading
 * rebuilds with readBean. getId returns the fixed type identifier.
 */
namespace MU.Data.Net
{
    public class ResHorcruxActivateMessage : Message
    {
        private HorcruxBean _horcrux;
        public ResHorcruxActivateMessage()
        {
        }

        public HorcruxBean horcrux
        {
            get
            {
                return _horcrux;
            }
            set
            {
                _horcrux = value;
            }
        }

        protected override bool writing()
        {
            // The whole payload is the nested bean, so its layout is HorcruxBean's: four ints, a
            // short count, then the enchant attribute beans.
            writeBean(horcrux);
            return true;
        }
        public override int getId()
        {
            return 127202;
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
            horcrux = readBean<HorcruxBean>();
            return true;
        }

    }
}

/*
 * Message whose only content is a HorcruxBean, passed to writeBean on write and produced by
 * readBean on read. getId supplies the constant identifier.
 */
namespace MU.Data.Net
{
    public class ResHorcruxEnchantMessage : Message
    {
        private HorcruxBean _horcrux;
        public ResHorcruxEnchantMessage()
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
            writeBean(horcrux);
            return true;
        }
        public override int getId()
        {
            return 127205;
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
            // The newly read bean replaces any HorcruxBean previously assigned to this instance.
            horcrux = readBean<HorcruxBean>();
            return true;
        }

    }
}

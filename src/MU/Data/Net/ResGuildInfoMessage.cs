/*
 * Message whose payload is a single nested GuildInfo bean, written with writeBean and rebuilt with
 * readBean. getId returns its fixed type identifier.
 */
namespace MU.Data.Net
{
    public class ResGuildInfoMessage : Message
    {
        private GuildInfo _guildInfo;
        public ResGuildInfoMessage()
        {
        }

        public GuildInfo guildInfo
        {
            get
            {
                return _guildInfo;
            }
            set
            {
                _guildInfo = value;
            }
        }

        protected override bool writing()
        {
            writeBean(guildInfo);
            return true;
        }
        public override int getId()
        {
            return 730302;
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
            // The bean returned by readBean is assigned to the property, replacing any GuildInfo
            // previously set on this instance.
            guildInfo = readBean<GuildInfo>();
            return true;
        }

    }
}

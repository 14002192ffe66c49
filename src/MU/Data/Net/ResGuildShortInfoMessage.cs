/*
 * Message wrapping one GuildShortInfo bean. writing hands the bean to writeBean, reading rebuilds
 * it with readBean, and getId returns the fixed identifier for the type.
 */
namespace MU.Data.Net
{
    public class ResGuildShortInfoMessage : Message
    {
        private GuildShortInfo _guildShortInfo;
        public ResGuildShortInfoMessage()
        {
        }

        public GuildShortInfo guildShortInfo
        {
            get
            {
                return _guildShortInfo;
            }
            set
            {
                _guildShortInfo = value;
            }
        }

        protected override bool writing()
        {
            writeBean(guildShortInfo);
            return true;
        }
        public override int getId()
        {
            return 730351;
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
            // The bean read here is assigned to the property, so any GuildShortInfo set earlier on
            // this instance is replaced.
            guildShortInfo = readBean<GuildShortInfo>();
            return true;
        }

    }
}

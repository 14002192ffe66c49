/*
 * Response 752202 describes a guild through its long id, its name, a continuous win count and the
 * president's details as an OtherPlayerInfo bean. Writing emits these in that order, and reading
 * restores them in the same order. The bean comes last, so its own layout decides where the body
 * ends.
 */
using MU.Data;
namespace MU.Data.Net{
    public class ResGuildStageHomePanelMessage:Message{
        //hide guildId
        private long _guildId;

        public long guildId{
            get{
                return _guildId;
            }
            set {
                _guildId = value;
            }
        }
        //hide guildname
        private string _guildname;

        public string guildname{
            get{
                return _guildname;
            }
            set {
                _guildname = value;
            }
        }
        //hide continuousWin
        private int _continuousWin;

        public int continuousWin{
            get{
                return _continuousWin;
            }
            set {
                _continuousWin = value;
            }
        }
        //hide presidentInfo
        private OtherPlayerInfo _presidentInfo;

        /// <summary>
        /// presidentInfo has no initializer. It stays null until it is assigned directly or reading
        /// assigns the bean returned by readBean.
        /// </summary>
        public OtherPlayerInfo presidentInfo{
            get{
                return _presidentInfo;
            }
            set {
                _presidentInfo = value;
            }
        }

        protected override bool writing(){
            writeLong(guildId);
            writeString(guildname);
            // continuousWin is sent as a plain int, with no range check before writing.
            writeInt(continuousWin);
            writeBean(presidentInfo);
            return true;
        }
        

        public override int getId(){
            return 752202;
        }
                
        public string getQueue(){
            return null;
        }
        
        public string getServer(){
            return null;
        }


        protected override bool reading(){
            
            guildId=readLong();
            guildname=readString();
            continuousWin=readInt();
            presidentInfo=readBean<OtherPlayerInfo>();
            
            return true;
        }
    }
}

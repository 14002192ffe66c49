/*
 * Response with an int dungeonId and a one-byte status, written in that order and read back in the
 * same order. Its layout matches ResQuickTeamMessage; only the number from getId tells the two
 * apart.
 */
using MU.Data.Net;

namespace MU.Data.Net{
    public class ResTeamMessage:Message{
        private int _dungeonId;
        private byte _status;

        public ResTeamMessage(){
        }

        public int dungeonId{
            get{
                return _dungeonId;
            }
            set{
                this._dungeonId=value;
            }
        }
        public byte status{
            get{
                return _status;
            }
            set{
                this._status=value;
            }
        }

        protected override bool writing(){
            writeInt(dungeonId);
            writeByte(status);
            return true;
        }

        public override int getId(){
            return 700048;
        }

        public string getQueue(){
            return null;
        }

        public string getServer(){
            return null;
        }

        /// <summary>
        /// Reads the int before the byte, as writing sent them.
        /// </summary>
        protected override bool reading(){
            dungeonId=readInt();
            status=readByte();
            return true;
        }
    }
}

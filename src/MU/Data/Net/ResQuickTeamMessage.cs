/*
 * Response with an int dungeonId and a one-byte status. writing sends them in that order, and
 * reading reads them back in the same order.
 */
using MU.Data.Net;

namespace MU.Data.Net{
    public class ResQuickTeamMessage:Message{
        private int _dungeonId;
        private byte _status;

        public ResQuickTeamMessage(){
        }

        public int dungeonId{
            get{
                return _dungeonId;
            }
            set{
                this._dungeonId=value;
            }
        }
        /// <summary>
        /// As a byte, status can take any value from 0 to 255. This class gives no meaning to any
        /// particular value.
        /// </summary>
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
            return 700035;
        }

        public string getQueue(){
            return null;
        }

        public string getServer(){
            return null;
        }

        protected override bool reading(){
            dungeonId=readInt();
            status=readByte();
            return true;
        }
    }
}

/*
 * Response holding an int dungeonId and a one-byte type. writing sends the id and then the byte,
 * and reading restores them in that order. Here dungeonId is an int, unlike the long dungeonId in
 * several other messages in this set.
 */
using MU.Data.Net;

namespace MU.Data.Net{
    public class ResOpenQueryEnterDungeonMessage:Message{
        private int _dungeonId;
        private byte _type;

        public ResOpenQueryEnterDungeonMessage(){
        }

        public int dungeonId{
            get{
                return _dungeonId;
            }
            set{
                this._dungeonId=value;
            }
        }
        public byte type{
            get{
                return _type;
            }
            set{
                this._type=value;
            }
        }

        protected override bool writing(){
            writeInt(dungeonId);
            writeByte(type);
            return true;
        }

        public override int getId(){
            return 700021;
        }

        public string getQueue(){
            return null;
        }

        public string getServer(){
            return null;
        }

        /// <summary>
        /// Reads the int before the byte, matching writing.
        /// </summary>
        protected override bool reading(){
            dungeonId=readInt();
            type=readByte();
            return true;
        }
    }
}

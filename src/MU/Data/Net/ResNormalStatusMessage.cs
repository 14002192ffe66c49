/*
 * Response with a one-byte status, an int useTime and a nested DungeonBean. writing sends them in
 * that order, with the bean last through writeBean, and reading decodes the same three in turn.
 */
using MU.Data.Net;

namespace MU.Data.Net{
    public class ResNormalStatusMessage:Message{
        private byte _status;
        private int _useTime;
        private DungeonBean _bean;

        public ResNormalStatusMessage(){
        }

        public byte status{
            get{
                return _status;
            }
            set{
                this._status=value;
            }
        }
        public int useTime{
            get{
                return _useTime;
            }
            set{
                this._useTime=value;
            }
        }
        public DungeonBean bean{
            get{
                return _bean;
            }
            set{
                this._bean=value;
            }
        }

        protected override bool writing(){
            writeByte(status);
            writeInt(useTime);
            // The bean goes last, so it is decoded only after status and useTime have been read.
            writeBean(bean);
            return true;
        }

        public override int getId(){
            return 700026;
        }

        public string getQueue(){
            return null;
        }

        public string getServer(){
            return null;
        }

        protected override bool reading(){
            status=readByte();
            useTime=readInt();
            // The decoded DungeonBean replaces whatever bean the property held before.
            bean=this.readBean<MU.Data.Net.DungeonBean>();
            return true;
        }
    }
}

/*
 * Response carrying a single int, leftTime, which writing sends and reading restores. getId gives
 * its fixed number, and getQueue and getServer return null.
 */
using MU.Data.Net;

namespace MU.Data.Net{
    public class ResTowerDefenseReady2CreateMonsterMessage:Message{
        private int _leftTime;

        public ResTowerDefenseReady2CreateMonsterMessage(){
        }

        public int leftTime{
            get{
                return _leftTime;
            }
            set{
                this._leftTime=value;
            }
        }

        /// <summary>
        /// The message body is just this one int, with no count or nested bean.
        /// </summary>
        protected override bool writing(){
            writeInt(leftTime);
            return true;
        }

        public override int getId(){
            return 700191;
        }

        public string getQueue(){
            return null;
        }

        public string getServer(){
            return null;
        }

        protected override bool reading(){
            leftTime=readInt();
            return true;
        }
    }
}

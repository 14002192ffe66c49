/*
 * Request message carrying a single int, exchangeId, which writing sends and reading restores.
 * getId supplies the fixed number that tags this message type.
 */
using MU.Data.Net;

namespace MU.Data.Net{
    public class ReqEquipExchangeMessage:Message{
        private int _exchangeId;

        public ReqEquipExchangeMessage(){
        }

        public int exchangeId{
            get{
                return _exchangeId;
            }
            set{
                this._exchangeId=value;
            }
        }

        protected override bool writing(){
            writeInt(exchangeId);
            return true;
        }

        public override int getId(){
            return 130207;
        }

        /// <summary>
        /// Returns null for every instance, as getServer below does.
        /// </summary>
        public string getQueue(){
            return null;
        }

        public string getServer(){
            return null;
        }

        protected override bool reading(){
            exchangeId=readInt();
            return true;
        }
    }
}

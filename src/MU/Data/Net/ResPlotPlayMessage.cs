/*
 * Response with a movieId string and a one-byte needAcknowledge value. writing sends the string
 * and then the byte, and reading restores them in that order.
 */
using MU.Data.Net;

namespace MU.Data.Net{
    public class ResPlotPlayMessage:Message{
        private string _movieId;
        private byte _needAcknowledge;

        public ResPlotPlayMessage(){
        }

        public string movieId{
            get{
                return _movieId;
            }
            set{
                this._movieId=value;
            }
        }
        /// <summary>
        /// Held as a byte rather than a bool, so it is written with writeByte and can carry any
        /// value from 0 to 255.
        /// </summary>
        public byte needAcknowledge{
            get{
                return _needAcknowledge;
            }
            set{
                this._needAcknowledge=value;
            }
        }

        protected override bool writing(){
            writeString(movieId);
            writeByte(needAcknowledge);
            return true;
        }

        public override int getId(){
            return 700045;
        }

        public string getQueue(){
            return null;
        }

        public string getServer(){
            return null;
        }

        protected override bool reading(){
            movieId=readString();
            needAcknowledge=readByte();
            return true;
        }
    }
}

/*
 * Response with two counts, total and killed. Both are held as ints but sent through writeShort
 * and read back through readShort, in that order.
 */
using MU.Data.Net;

namespace MU.Data.Net{
    public class ResPlotTipsMessage:Message{
        private int _total;
        private int _killed;

        public ResPlotTipsMessage(){
        }

        public int total{
            get{
                return _total;
            }
            set{
                this._total=value;
            }
        }
        public int killed{
            get{
                return _killed;
            }
            set{
                this._killed=value;
            }
        }

        /// <summary>
        /// Both properties are ints, yet each is written with writeShort. reading uses readShort
        /// for both, so the two methods agree on the width.
        /// </summary>
        protected override bool writing(){
            writeShort(total);
            writeShort(killed);
            return true;
        }

        public override int getId(){
            return 700047;
        }

        public string getQueue(){
            return null;
        }

        public string getServer(){
            return null;
        }

        protected override bool reading(){
            total=readShort();
            killed=readShort();
            return true;
        }
    }
}

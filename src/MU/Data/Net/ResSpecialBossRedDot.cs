/*
 * Response with one bool, show, sent with writeBool and read back with readBool. getId returns its
 * fixed number, and getQueue and getServer return null.
 */
using MU.Data.Net;

namespace MU.Data.Net{
    public class ResSpecialBossRedDot:Message{
        private bool _show;

        public ResSpecialBossRedDot(){
        }

        public bool show{
            get{
                return _show;
            }
            set{
                this._show=value;
            }
        }

        protected override bool writing(){
            writeBool(show);
            return true;
        }

        public override int getId(){
            return 701203;
        }

        public string getQueue(){
            return null;
        }

        public string getServer(){
            return null;
        }

        /// <summary>
        /// The whole body is this single bool.
        /// </summary>
        protected override bool reading(){
            show=readBool();
            return true;
        }
    }
}

/*
 * Response with a single int, chapterId, which writing sends and reading restores. getId gives the
 * fixed number for this type, and getQueue and getServer return null.
 */
using MU.Data.Net;

namespace MU.Data.Net{
    public class ResRingForeshowMessage:Message{
        private int _chapterId;

        public ResRingForeshowMessage(){
        }

        public int chapterId{
            get{
                return _chapterId;
            }
            set{
                this._chapterId=value;
            }
        }

        protected override bool writing(){
            writeInt(chapterId);
            return true;
        }

        public override int getId(){
            return 700079;
        }

        public string getQueue(){
            return null;
        }

        public string getServer(){
            return null;
        }

        /// <summary>
        /// With only one field, the whole body is this single int.
        /// </summary>
        protected override bool reading(){
            chapterId=readInt();
            return true;
        }
    }
}

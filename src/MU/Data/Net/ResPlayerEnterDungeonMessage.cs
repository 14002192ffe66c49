/*
 * Response with two ints, dungeonModuleId and group, which writing sends in that order and reading
 * restores in the same order.
 */
using MU.Data.Net;

namespace MU.Data.Net{
    public class ResPlayerEnterDungeonMessage:Message{
        private int _dungeonModuleId;
        private int _group;

        public ResPlayerEnterDungeonMessage(){
        }

        public int dungeonModuleId{
            get{
                return _dungeonModuleId;
            }
            set{
                this._dungeonModuleId=value;
            }
        }
        public int group{
            get{
                return _group;
            }
            set{
                this._group=value;
            }
        }

        /// <summary>
        /// Both fields are ints, so the layout is two int values with dungeonModuleId first.
        /// Swapping them here without also swapping reading would exchange the two values on
        /// decode.
        /// </summary>
        protected override bool writing(){
            writeInt(dungeonModuleId);
            writeInt(group);
            return true;
        }

        public override int getId(){
            return 700040;
        }

        public string getQueue(){
            return null;
        }

        public string getServer(){
            return null;
        }

        protected override bool reading(){
            dungeonModuleId=readInt();
            group=readInt();
            return true;
        }
    }
}

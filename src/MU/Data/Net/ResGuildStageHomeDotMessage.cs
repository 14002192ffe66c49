/*
 * Response 752203 pairs an int id with a bool dot flag, written and read in that order.
 */
using MU.Data;
namespace MU.Data.Net{
    public class ResGuildStageHomeDotMessage:Message{
        //hide id
        private int _id;

        public int id{
            get{
                return _id;
            }
            set {
                _id = value;
            }
        }
        //hide dot
        private bool _dot;

        public bool dot{
            get{
                return _dot;
            }
            set {
                _dot = value;
            }
        }

        protected override bool writing(){
            writeInt(id);
            // The bool follows the int on both sides. Reading the flag before the id would
            // misplace both values.
            writeBool(dot);
            return true;
        }
        

        public override int getId(){
            return 752203;
        }
                
        public string getQueue(){
            return null;
        }
        
        public string getServer(){
            return null;
        }


        protected override bool reading(){
            
            id=readInt();
            dot=readBool();
            
            return true;
        }
    }
}

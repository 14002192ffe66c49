/*
 * Builds request 126206, whose body is one int, num. Writing and reading handle only that field.
 */
using MU.Data;
namespace MU.Data.Net{
    public class ReqHorseAutoUpgradeStopMessage:Message{
        //hide num
        private int _num;

        public int num{
            get{
                return _num;
            }
            set {
                _num = value;
            }
        }

        protected override bool writing(){
            // num is sent as a full int, and reading uses readInt to match.
            writeInt(num);
            return true;
        }
        

        public override int getId(){
            return 126206;
        }
                
        public string getQueue(){
            return null;
        }
        
        public string getServer(){
            return null;
        }


        protected override bool reading(){
            
            num=readInt();
            
            return true;
        }
    }
}

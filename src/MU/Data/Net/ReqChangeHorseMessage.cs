/*
 * Builds request 126203, whose body is one int, displayLevel. Writing and reading each touch only
 * that field.
 */
using MU.Data;
namespace MU.Data.Net{
    public class ReqChangeHorseMessage:Message{
        //hide displayLevel
        private int _displayLevel;

        public int displayLevel{
            get{
                return _displayLevel;
            }
            set {
                _displayLevel = value;
            }
        }

        protected override bool writing(){
            writeInt(displayLevel);
            return true;
        }
        

        public override int getId(){
            return 126203;
        }
                
        public string getQueue(){
            return null;
        }
        
        public string getServer(){
            return null;
        }


        protected override bool reading(){
            
            // Reading mirrors writing with a single readInt, so the body holds nothing beyond this
            // one int.
            displayLevel=readInt();
            
            return true;
        }
    }
}

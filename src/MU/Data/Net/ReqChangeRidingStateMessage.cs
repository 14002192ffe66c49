/*
 * Builds request 126202, whose body is a single byte, status. Reading and writing each handle only
 * that byte.
 */
using MU.Data;
namespace MU.Data.Net{
    public class ReqChangeRidingStateMessage:Message{
        //hide status
        private byte _status;

        public byte status{
            get{
                return _status;
            }
            set {
                _status = value;
            }
        }

        protected override bool writing(){
            writeByte(status);
            return true;
        }
        

        public override int getId(){
            return 126202;
        }
                
        public string getQueue(){
            return null;
        }
        
        public string getServer(){
            return null;
        }


        protected override bool reading(){
            
            // The value is read as a byte, so status stays within 0 to 255 on both ends.
            status=readByte();
            
            return true;
        }
    }
}

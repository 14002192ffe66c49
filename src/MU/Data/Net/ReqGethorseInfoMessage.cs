/*
 * Builds request 126201 with an empty body. Writing and reading add nothing and return true, so
 * only the id from getId sets it apart from other messages.
 */
using MU.Data;
namespace MU.Data.Net{
    public class ReqGethorseInfoMessage:Message{

        protected override bool writing(){
            
            return true;
        }
        

        public override int getId(){
            return 126201;
        }
                
        public string getQueue(){
            return null;
        }
        
        public string getServer(){
            return null;
        }


        protected override bool reading(){
            
            return true;
        }
    }
}

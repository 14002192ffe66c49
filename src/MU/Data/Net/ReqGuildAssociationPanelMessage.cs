/*
 * Builds request 752100 with an empty body. Writing and reading add nothing, so only the id from
 * getId identifies it.
 */
using MU.Data;
namespace MU.Data.Net{
    public class ReqGuildAssociationPanelMessage:Message{

        protected override bool writing(){
            
            return true;
        }
        

        public override int getId(){
            return 752100;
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

using MU.Data;
namespace MU.Data.Net{
    /// <summary>
    /// Builds request 752101 with an empty body. Writing and reading add nothing, so only the id
    /// from getId identifies it.
    /// </summary>
    public class ReqGuildStageHomeAwardsDeliveringPanelMessage:Message{

        protected override bool writing(){
            
            return true;
        }
        

        public override int getId(){
            return 752101;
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

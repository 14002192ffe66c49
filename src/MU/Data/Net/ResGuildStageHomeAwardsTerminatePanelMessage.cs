/*
 * Response 752205 carries a single awards string as its whole body, written and read as one value.
 * Here awards is one string, unlike the list of strings in the continuous-win response.
 */
using MU.Data;
namespace MU.Data.Net{
    public class ResGuildStageHomeAwardsTerminatePanelMessage:Message{
        //hide awards
        private string _awards;

        public string awards{
            get{
                return _awards;
            }
            set {
                _awards = value;
            }
        }

        protected override bool writing(){
            // awards has no initializer, so it is null until it is assigned or read.
            writeString(awards);
            return true;
        }
        

        public override int getId(){
            return 752205;
        }
                
        public string getQueue(){
            return null;
        }
        
        public string getServer(){
            return null;
        }


        protected override bool reading(){
            
            awards=readString();
            
            return true;
        }
    }
}

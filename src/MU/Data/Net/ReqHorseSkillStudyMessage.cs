/*
 * Builds request 126114, which carries one int, skillModelId, as its whole body. Reading mirrors
 * writing with a single readInt.
 */
using MU.Data;
namespace MU.Data.Net{
    public class ReqHorseSkillStudyMessage:Message{
        //hide skillModelId
        private int _skillModelId;

        public int skillModelId{
            get{
                return _skillModelId;
            }
            set {
                _skillModelId = value;
            }
        }

        protected override bool writing(){
            writeInt(skillModelId);
            return true;
        }
        

        public override int getId(){
            return 126114;
        }
                
        public string getQueue(){
            return null;
        }
        
        public string getServer(){
            return null;
        }


        protected override bool reading(){
            
            skillModelId=readInt();
            
            return true;
        }
    }
}

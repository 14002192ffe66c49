/*
 * Response 126113 carries one HorseSkillInfo bean, written with writeBean and read with readBean.
 * Its body is therefore that bean's id and level ints.
 */
using MU.Data;
namespace MU.Data.Net{
    public class ResHorseSkillStudyMsg:Message{
        //hide info
        private HorseSkillInfo _info;

        /// <summary>
        /// info has no initializer and stays null until it is assigned or read.
        /// </summary>
        public HorseSkillInfo info{
            get{
                return _info;
            }
            set {
                _info = value;
            }
        }

        protected override bool writing(){
            writeBean(info);
            return true;
        }
        

        public override int getId(){
            return 126113;
        }
                
        public string getQueue(){
            return null;
        }
        
        public string getServer(){
            return null;
        }


        protected override bool reading(){
            
            info=readBean<HorseSkillInfo>();
            
            return true;
        }
    }
}

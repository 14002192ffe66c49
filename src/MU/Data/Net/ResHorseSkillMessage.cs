/*
 * Response 126112 carries a list of HorseSkillInfo beans. It is written as a count followed by
 * each bean and read back in the same order.
 */
using System;
using System.Collections.Generic;
using MU.Data;
namespace MU.Data.Net{
    public class ResHorseSkillMessage:Message{
        //hide infos
        private List<HorseSkillInfo> _infos=new List<HorseSkillInfo>();

        public List<HorseSkillInfo> infos{
            get{
                return _infos;
            }
            set {
                _infos = value;
            }
        }

        protected override bool writing(){
            // For two skills the body is 2, then the id and level of the first skill, then the id
            // and level of the second.
            writeShort(infos.Count);
            for (int i=0; i<infos.Count; i++){
                    writeBean(infos[i]);
            }
            return true;
        }
        

        public override int getId(){
            return 126112;
        }
                
        public string getQueue(){
            return null;
        }
        
        public string getServer(){
            return null;
        }


        protected override bool reading(){
            
            int infosLength=readShort();
            for(int i=0; i<infosLength; i++){
            		// Each entry is appended after HorseSkillInfo has decoded its own id and
            		// level.
            		infos.Add(readBean<HorseSkillInfo>());
           	}
            
            return true;
        }
    }
}

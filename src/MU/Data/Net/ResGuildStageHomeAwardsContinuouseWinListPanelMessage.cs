/*
 * Response 752204 carries a list of award strings. It is written as a count followed by each
 * string and read back in that order into the list.
 */
using System;
using System.Collections.Generic;
using MU.Data;
namespace MU.Data.Net{
    public class ResGuildStageHomeAwardsContinuouseWinListPanelMessage:Message{
        //hide awards
        private List<string> _awards=new List<string>();

        public List<string> awards{
            get{
                return _awards;
            }
            set {
                _awards = value;
            }
        }

        protected override bool writing(){
            // An empty list writes only a zero count, and reading then adds nothing.
            writeShort(awards.Count);
            for (int i=0; i<awards.Count; i++){
                    writeString(awards[i]);
            }
            return true;
        }
        

        public override int getId(){
            return 752204;
        }
                
        public string getQueue(){
            return null;
        }
        
        public string getServer(){
            return null;
        }


        protected override bool reading(){
            
            // Strings are appended to the list, which starts empty on a new instance.
            int awardsLength=readShort();
            for(int i=0; i<awardsLength; i++){
            		awards.Add(readString());
           	}
            
            return true;
        }
    }
}

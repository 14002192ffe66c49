/*
 * Response 752201 carries two lists: ItemInfo award beans and ShortMemberInfo member beans. Each
 * list is written as its count followed by its beans, with awards first. Reading rebuilds both
 * lists in the same order, and each bean decodes its own fields through its reading method.
 */
using System;
using System.Collections.Generic;
using MU.Data;
namespace MU.Data.Net{
    public class ResGuildStageHomeAwardsDeliveringPanelMessage:Message{
        //hide awards
        private List<ItemInfo> _awards=new List<ItemInfo>();

        public List<ItemInfo> awards{
            get{
                return _awards;
            }
            set {
                _awards = value;
            }
        }
        //hide memberInfoList
        private List<ShortMemberInfo> _memberInfoList=new List<ShortMemberInfo>();

        public List<ShortMemberInfo> memberInfoList{
            get{
                return _memberInfoList;
            }
            set {
                _memberInfoList = value;
            }
        }

        protected override bool writing(){
            writeShort(awards.Count);
            for (int i=0; i<awards.Count; i++){
                    writeBean(awards[i]);
            }
            // The member count comes only after every award bean. For two awards and three members
            // the body is 2, two ItemInfo beans, 3, three ShortMemberInfo beans.
            writeShort(memberInfoList.Count);
            for (int i=0; i<memberInfoList.Count; i++){
                    writeBean(memberInfoList[i]);
            }
            return true;
        }
        

        public override int getId(){
            return 752201;
        }
                
        public string getQueue(){
            return null;
        }
        
        public string getServer(){
            return null;
        }


        protected override bool reading(){
            
            int awardsLength=readShort();
            for(int i=0; i<awardsLength; i++){
            		awards.Add(readBean<ItemInfo>());
           	}
            // This count is read only after all award beans have been consumed. If the ItemInfo
            // layout differed between the two sides, this count would be taken from the wrong
            // position.
            int memberInfoListLength=readShort();
            for(int i=0; i<memberInfoListLength; i++){
            		memberInfoList.Add(readBean<ShortMemberInfo>());
           	}
            
            return true;
        }
    }
}

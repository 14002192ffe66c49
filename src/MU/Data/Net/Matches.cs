/*
 * Serializes two separate lists, match strings and winner ints, each written as a count followed
 * by its items. ResGuildAssociationPanelMessage carries a list of these beans.
 */
using System;
using System.Collections.Generic;
using MU.Data;
namespace MU.Data.Net{
    public class Matches:Bean{
         //hide matches
        private List<string> _matches=new List<string>();

        public List<string> matches{
            get{
                return _matches;
            }
            set {
                _matches = value;
            }
        }
        //hide winners
        private List<int> _winners=new List<int>();

        public List<int> winners{
            get{
                return _winners;
            }
            set {
                _winners = value;
            }
        }

        protected override bool writing(){
            // Each list has its own count, so the two lengths may differ. For example, two matches
            // and one winner give 2, two strings, 1, one int.
            writeShort(matches.Count);
            for (int i=0; i<matches.Count; i++){
                    writeString(matches[i]);
            }
            writeShort(winners.Count);
            for (int i=0; i<winners.Count; i++){
                    writeInt(winners[i]);
            }
            return true;
        }
        
        protected override bool reading(){
            int matchesLength=readShort();
            for(int i=0; i<matchesLength; i++){
            		matches.Add(readString());
           	}
            // The winners count is read only after every match string has been consumed, so both
            // sides must keep the two lists in this order.
            int winnersLength=readShort();
            for(int i=0; i<winnersLength; i++){
            		winners.Add(readInt());
           	}
            
            return true;
        }
    }
}

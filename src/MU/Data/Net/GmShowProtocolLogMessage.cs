/*
 * Carries a user id and a list of integer protocol ids as message 200202. Writing emits the long
 * id, then the list count, then each id, and reading consumes that same sequence back into the
 * properties.
 */
using System;
using System.Collections.Generic;
using MU.Data;
namespace MU.Data.Net{
    public class GmShowProtocolLogMessage:Message{
        
        //hide userId
        private long _userId;

        public long userId{
            get{
                return _userId;
            }
            set {
                _userId = value;
            }
        }
        //hide protocolIds
        private List<int> _protocolIds=new List<int>();

        public List<int> protocolIds{
            get{
                return _protocolIds;
            }
            set {
                _protocolIds = value;
            }
        }

        protected override bool writing(){
            
            writeLong(userId);
            // The count goes before the items so that reading knows how many ints follow. For
            // protocolIds [5, 9] the body is userId, 2, 5, 9.
            writeShort(protocolIds.Count);
            for (int i=0; i<protocolIds.Count; i++){
                    writeInt(protocolIds[i]);
            }
            return true;
        }
        

        public override int getId(){
            return 200202;
        }
                
        public string getQueue(){
            return null;
        }
        
        public string getServer(){
            return null;
        }


        protected override bool reading(){
            
            userId=readLong();
            int protocolIdsLength=readShort();
            for(int i=0; i<protocolIdsLength; i++){
            		// Ids are appended to the list, which starts empty on a new instance, so a
            		// fresh decode holds exactly the ids that were sent. A zero count leaves the
            		// list empty.
            		protocolIds.Add(readInt());
           	}
            
            return true;
        }
    }
}

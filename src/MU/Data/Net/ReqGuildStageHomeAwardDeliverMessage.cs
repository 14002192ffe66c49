/*
 * Builds request 752103, which names an item and a player, both as longs. It writes itemId first
 * and playerId second, and reads them back in that order.
 */
using MU.Data;
namespace MU.Data.Net{
    public class ReqGuildStageHomeAwardDeliverMessage:Message{
        //hide itemId
        private long _itemId;

        public long itemId{
            get{
                return _itemId;
            }
            set {
                _itemId = value;
            }
        }
        //hide playerId
        private long _playerId;

        public long playerId{
            get{
                return _playerId;
            }
            set {
                _playerId = value;
            }
        }

        protected override bool writing(){
            // Both fields are longs, so reading them in swapped order would still decode without
            // error but put each value in the wrong property. This order must match reading.
            writeLong(itemId);
            writeLong(playerId);
            return true;
        }
        

        public override int getId(){
            return 752103;
        }
                
        public string getQueue(){
            return null;
        }
        
        public string getServer(){
            return null;
        }


        protected override bool reading(){
            
            itemId=readLong();
            playerId=readLong();
            
            return true;
        }
    }
}

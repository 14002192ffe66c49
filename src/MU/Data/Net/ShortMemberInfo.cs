/*
 * Serializes a short member record: the player id as a long, the name as a string and the power
 * level as an int. ResGuildStageHomeAwardsDeliveringPanelMessage sends a list of these.
 */
using MU.Data;
namespace MU.Data.Net{
    public class ShortMemberInfo:Bean{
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
        //hide playerName
        private string _playerName;

        /// <summary>
        /// playerName has no initializer, so it is null until it is assigned or read.
        /// </summary>
        public string playerName{
            get{
                return _playerName;
            }
            set {
                _playerName = value;
            }
        }
        //hide powerLevel
        private int _powerLevel;

        public int powerLevel{
            get{
                return _powerLevel;
            }
            set {
                _powerLevel = value;
            }
        }

        protected override bool writing(){
            writeLong(playerId);
            // The string sits between the long and the int, so reading must take it at the same
            // position. The int read after it depends on the string being fully consumed first.
            writeString(playerName);
            writeInt(powerLevel);
            return true;
        }
        
        protected override bool reading(){
            playerId=readLong();
            playerName=readString();
            powerLevel=readInt();
            
            return true;
        }
    }
}

/*
 * Response describing one dungeon run with six values: two round counters, a long dungeonId, an
 * int model id, an int end time and an int deadCount. writing sends them in that order and reading
 * restores them in the same order. It starts with the same two counters as
 * ResMordorDungeonMessage, but has no monster counts or trailing ids, and adds deadCount instead.
 */
using MU.Data.Net;

namespace MU.Data.Net{
    public class ResSwampsDungeonMessage:Message{
        private int _countRound;
        private int _currentRound;
        private long _dungeonId;
        private int _dungeonModelId;
        private int _endTime;
        private int _deadCount;

        public ResSwampsDungeonMessage(){
        }

        public int countRound{
            get{
                return _countRound;
            }
            set{
                this._countRound=value;
            }
        }
        public int currentRound{
            get{
                return _currentRound;
            }
            set{
                this._currentRound=value;
            }
        }
        public long dungeonId{
            get{
                return _dungeonId;
            }
            set{
                this._dungeonId=value;
            }
        }
        public int dungeonModelId{
            get{
                return _dungeonModelId;
            }
            set{
                this._dungeonModelId=value;
            }
        }
        public int endTime{
            get{
                return _endTime;
            }
            set{
                this._endTime=value;
            }
        }
        public int deadCount{
            get{
                return _deadCount;
            }
            set{
                this._deadCount=value;
            }
        }

        /// <summary>
        /// Layout: two ints, one long, then three ints. dungeonId is third here, so the long sits
        /// at a different place in the field order than in ResMordorDungeonMessage.
        /// </summary>
        protected override bool writing(){
            writeInt(countRound);
            writeInt(currentRound);
            writeLong(dungeonId);
            writeInt(dungeonModelId);
            writeInt(endTime);
            writeInt(deadCount);
            return true;
        }

        public override int getId(){
            return 700066;
        }

        public string getQueue(){
            return null;
        }

        public string getServer(){
            return null;
        }

        /// <summary>
        /// Mirrors writing; deadCount is the last value read.
        /// </summary>
        protected override bool reading(){
            countRound=readInt();
            currentRound=readInt();
            dungeonId=readLong();
            dungeonModelId=readInt();
            endTime=readInt();
            deadCount=readInt();
            return true;
        }
    }
}

/*
 * Response describing one dungeon run: two round counters, two monster counts, the dungeon's long
 * id and model id, an end time and three further ids. writing sends these ten values in a fixed
 * order, and reading assigns them back in that same order, so the two methods together define the
 * layout. Only dungeonId is a long; the other nine fields are ints.
 */
using MU.Data.Net;

namespace MU.Data.Net{
    public class ResMordorDungeonMessage:Message{
        private int _countRound;
        private int _currentRound;
        private int _monsterCount;
        private int _monsterDieCount;
        private long _dungeonId;
        private int _dungeonModelId;
        private int _endTime;
        private int _directorId;
        private int _monsterId;
        private int _removeBlockId;

        public ResMordorDungeonMessage(){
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
        public int monsterCount{
            get{
                return _monsterCount;
            }
            set{
                this._monsterCount=value;
            }
        }
        public int monsterDieCount{
            get{
                return _monsterDieCount;
            }
            set{
                this._monsterDieCount=value;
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
        public int directorId{
            get{
                return _directorId;
            }
            set{
                this._directorId=value;
            }
        }
        public int monsterId{
            get{
                return _monsterId;
            }
            set{
                this._monsterId=value;
            }
        }
        public int removeBlockId{
            get{
                return _removeBlockId;
            }
            set{
                this._removeBlockId=value;
            }
        }

        /// <summary>
        /// Order matters here. dungeonId sits fifth, after the four counters, and moving it or
        /// changing its width would misalign every field that follows.
        /// </summary>
        protected override bool writing(){
            writeInt(countRound);
            writeInt(currentRound);
            writeInt(monsterCount);
            writeInt(monsterDieCount);
            writeLong(dungeonId);
            writeInt(dungeonModelId);
            writeInt(endTime);
            writeInt(directorId);
            writeInt(monsterId);
            writeInt(removeBlockId);
            return true;
        }

        /// <summary>
        /// Fixed number that getId reports for this message type; each response type in this set
        /// returns a different one.
        /// </summary>
        public override int getId(){
            return 700064;
        }

        /// <summary>
        /// getQueue and getServer both return null for this type.
        /// </summary>
        public string getQueue(){
            return null;
        }

        public string getServer(){
            return null;
        }

        /// <summary>
        /// Reads the values back in the same order writing used: four ints, one long, then five
        /// ints.
        /// </summary>
        protected override bool reading(){
            countRound=readInt();
            currentRound=readInt();
            monsterCount=readInt();
            monsterDieCount=readInt();
            dungeonId=readLong();
            dungeonModelId=readInt();
            endTime=readInt();
            directorId=readInt();
            monsterId=readInt();
            removeBlockId=readInt();
            return true;
        }
    }
}

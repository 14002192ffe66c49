/*
 * Response describing one dungeon run with seven values: its long dungeonId, its int model id and
 * end time, the current and total wave counts, a boss model id and a bool isBossRound. writing
 * sends them in that order and reading restores them in the same order, so the two methods
 * together fix the layout.
 */
using MU.Data.Net;

namespace MU.Data.Net{
    public class ResRuinsDungeonMessage:Message{
        private long _dungeonId;
        private int _dungeonModelId;
        private int _endTime;
        private int _currentWave;
        private int _totalWave;
        private int _bossModelId;
        /// <summary>
        /// The only bool field. It is sent with writeBool and placed last, after all the ints.
        /// </summary>
        private bool _isBossRound;

        public ResRuinsDungeonMessage(){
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
        public int currentWave{
            get{
                return _currentWave;
            }
            set{
                this._currentWave=value;
            }
        }
        public int totalWave{
            get{
                return _totalWave;
            }
            set{
                this._totalWave=value;
            }
        }
        public int bossModelId{
            get{
                return _bossModelId;
            }
            set{
                this._bossModelId=value;
            }
        }
        public bool isBossRound{
            get{
                return _isBossRound;
            }
            set{
                this._isBossRound=value;
            }
        }

        /// <summary>
        /// Layout: one long, five ints, then one bool. A new field must go at the same position in
        /// both writing and reading.
        /// </summary>
        protected override bool writing(){
            writeLong(dungeonId);
            writeInt(dungeonModelId);
            writeInt(endTime);
            writeInt(currentWave);
            writeInt(totalWave);
            writeInt(bossModelId);
            writeBool(isBossRound);
            return true;
        }

        public override int getId(){
            return 700071;
        }

        public string getQueue(){
            return null;
        }

        public string getServer(){
            return null;
        }

        /// <summary>
        /// currentWave is read before totalWave, matching writing. Both are ints, so exchanging
        /// these two lines would swap the values without shifting anything else.
        /// </summary>
        protected override bool reading(){
            dungeonId=readLong();
            dungeonModelId=readInt();
            endTime=readInt();
            currentWave=readInt();
            totalWave=readInt();
            bossModelId=readInt();
            isBossRound=readBool();
            return true;
        }
    }
}

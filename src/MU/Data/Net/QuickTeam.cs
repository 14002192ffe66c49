/*
 * Holds one team entry as a Bean: a 64-bit id, several int values and a name string. writing
 * converts it to the stream and reading converts it back. writing emits the fields in the order
 * id, minLev, maxLev, level, job, name, teamSize, newTitleId, and reading pulls them back in that
 * same order through the same properties. A decoded instance therefore re-encodes to the same
 * sequence of values.
 */
using MU.Data.Net;

namespace MU.Data.Net{
    public class QuickTeam:Bean{
        private long _id;
        private int _minLev;
        private int _maxLev;
        private int _level;
        private int _job;
        private string _name;
        private int _teamSize;
        private int _newTitleId;

        public QuickTeam(){
        }

        public long id{
            get{
                return _id;
            }
            set{
                this._id=value;
            }
        }
        public int minLev{
            get{
                return _minLev;
            }
            set{
                this._minLev=value;
            }
        }
        public int maxLev{
            get{
                return _maxLev;
            }
            set{
                this._maxLev=value;
            }
        }
        public int level{
            get{
                return _level;
            }
            set{
                this._level=value;
            }
        }
        public int job{
            get{
                return _job;
            }
            set{
                this._job=value;
            }
        }
        public string name{
            get{
                return _name;
            }
            set{
                this._name=value;
            }
        }
        public int teamSize{
            get{
                return _teamSize;
            }
            set{
                this._teamSize=value;
            }
        }
        public int newTitleId{
            get{
                return _newTitleId;
            }
            set{
                this._newTitleId=value;
            }
        }

        /// <summary>
        /// This field order is the wire layout. Any change must be made in reading too, or every
        /// later field would be taken from the wrong position.
        /// </summary>
        protected override bool writing(){
            writeLong(id);
            writeInt(minLev);
            writeInt(maxLev);
            writeInt(level);
            writeInt(job);
            writeString(name);
            writeInt(teamSize);
            writeInt(newTitleId);
            return true;
        }

        /// <summary>
        /// Mirrors writing step by step. id is read as a long and name as a string; every other
        /// field is read as an int.
        /// </summary>
        protected override bool reading(){
            id=readLong();
            minLev=readInt();
            maxLev=readInt();
            level=readInt();
            job=readInt();
            name=readString();
            teamSize=readInt();
            newTitleId=readInt();
            return true;
        }
    }
}

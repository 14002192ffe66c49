
/*
 * Holds one team's summary as a Bean and moves it to and from the wire. writing emits teamid,
 * captainid, captainname, teamnum, the three levels and line in a fixed order, and reading takes
 * them back in that same order. The stream carries no field names, so the two methods must stay in
 * step: any reorder or width change shifts every later field.
 */
namespace MU.Data.Net
{  
    public class MapTeamInfo : Bean
    {
        private long _teamid;

        public long teamid
        {
            get { return _teamid;}
            set { _teamid= value;}
        }

        private long _captainid;

        public long captainid
        {
            get { return _captainid;}
            set { _captainid= value;}
        }

        private string _captainname;

        public string captainname
        {
            get { return _captainname;}
            set { _captainname= value;}
        }

        private byte _teamnum;

        public byte teamnum
        {
            get { return _teamnum;}
            set { _teamnum= value;}
        }

        private int _captainlv;

        public int captainlv
        {
            get { return _captainlv;}
            set { _captainlv= value;}
        }

        private int _highestlv;

        public int highestlv
        {
            get { return _highestlv;}
            set { _highestlv= value;}
        }

        private int _averagelv;

        public int averagelv
        {
            get { return _averagelv;}
            set { _averagelv= value;}
        }

        private byte _line;

        /// <summary>
        /// 线路
        /// </summary>
        public byte line
        {
            get { return _line;}
            set { _line= value;}
        }

        /// <summary>
        /// The three levels are int properties, but they go out through writeShort and come back
        /// through readShort, so each takes the short width on the wire.
        /// </summary>
        protected override bool writing()
        {
            writeLong(teamid);
            writeLong(captainid);
            writeString(captainname);
            writeByte(teamnum);
            writeShort(captainlv);
            writeShort(highestlv);
            writeShort(averagelv);
            writeByte(line);
            return true;
        }

		protected override bool reading()
		{
		    teamid = readLong();
		    captainid = readLong();
		    captainname = readString();
		    teamnum = readByte();
		    captainlv = readShort();
		    highestlv = readShort();
		    averagelv = readShort();
		    line = readByte();
		    return true;
		}
    }
}

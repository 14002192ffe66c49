
/*
 * Bean describing one player found by a search. It holds playerid, level, name and line, written
 * and read in that order, and it defines no getId of its own.
 */
namespace MU.Data.Net
{  
    public class SearchPlayerInfo : Bean
    {
        private long _playerid;

        public long playerid
        {
            get { return _playerid;}
            set { _playerid= value;}
        }

        private int _playerlv;

        public int playerlv
        {
            get { return _playerlv;}
            set { _playerlv= value;}
        }

        private string _playername;

        public string playername
        {
            get { return _playername;}
            set { _playername= value;}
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
        /// playerlv is an int property but goes through writeShort and readShort, so it takes the
        /// short width on the wire, as the level fields in MapTeamInfo do. The string sits between
        /// the level and the line byte, so line is found only after the name has been consumed.
        /// </summary>
        protected override bool writing()
        {
            writeLong(playerid);
            writeShort(playerlv);
            writeString(playername);
            writeByte(line);
            return true;
        }

		protected override bool reading()
		{
		    playerid = readLong();
		    playerlv = readShort();
		    playername = readString();
		    line = readByte();
		    return true;
		}
    }
}

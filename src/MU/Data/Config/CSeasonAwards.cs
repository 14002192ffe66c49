
/*
 * Holds one q_season_awards row in which, unlike the other tables here, q_id is a string. It is
 * therefore stored as an index too and resolved through GetString on each get until a setter
 * stores text. Only q_type is read as a plain int.
 */
namespace MU.Data.Config
{
public class CSeasonAwards : CfgBean
{
    	private int idx_q_id;
	private string _q_id;
	private int idx_q_name;
	private string _q_name;
	private int _q_type;
	private int idx_q_key;
	private string _q_key;
	private int idx_q_awards;
	private string _q_awards;
    public CSeasonAwards()
    {
    }
    public static string TableName = "q_season_awards";
	
	public string q_id { 
		get { 
			return _q_id==null?GetString(idx_q_id):_q_id; 
		} set { 
			_q_id = value; 
		} 
	} 
	
	public string q_name { 
		get { 
			return _q_name==null?GetString(idx_q_name):_q_name; 
		} set { 
			_q_name = value; 
		} 
	} 
	
	public int q_type { 
		get { 
			return _q_type; 
		} set { 
			_q_type = value; 
		} 
	} 
	
	public string q_key { 
		get { 
			return _q_key==null?GetString(idx_q_key):_q_key; 
		} set { 
			_q_key = value; 
		} 
	} 
	
	public string q_awards { 
		get { 
			return _q_awards==null?GetString(idx_q_awards):_q_awards; 
		} set { 
			_q_awards = value; 
		} 
	} 
	
    /// <summary>
    /// Reads a string index, a string index, an int, then two string indexes; a mismatch with the
    /// data layout shifts every later field.
    /// </summary>
    protected override bool reading()
    {
        idx_q_id = ReadStringIdx();
        idx_q_name = ReadStringIdx();
        _q_type = readInt();
        idx_q_key = ReadStringIdx();
        idx_q_awards = ReadStringIdx();
		return true;
    }
}


}

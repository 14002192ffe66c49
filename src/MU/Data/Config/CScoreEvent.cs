
/*
 * Holds one q_score_event row of three int and two string columns. reading() stores the ints
 * directly and keeps only string indexes. The q_name and q_desc getters pass those indexes to
 * GetString unless a setter has stored text.
 */
namespace MU.Data.Config
{
public class CScoreEvent : CfgBean
{
    	private int _q_id;
	private int idx_q_name;
	private string _q_name;
	private int _q_type;
	private int idx_q_desc;
	private string _q_desc;
	private int _q_score_max;
    public CScoreEvent()
    {
    }
    public static string TableName = "q_score_event";
	
	public int q_id { 
		get { 
			return _q_id; 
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
	
	public string q_desc { 
		get { 
			return _q_desc==null?GetString(idx_q_desc):_q_desc; 
		} set { 
			_q_desc = value; 
		} 
	} 
	
	public int q_score_max { 
		get { 
			return _q_score_max; 
		} set { 
			_q_score_max = value; 
		} 
	} 
	
    /// <summary>
    /// Layout is int, string index, int, string index, int, and this order must match the data.
    /// </summary>
    protected override bool reading()
    {
        _q_id = readInt();
        idx_q_name = ReadStringIdx();
        _q_type = readInt();
        idx_q_desc = ReadStringIdx();
        _q_score_max = readInt();
		return true;
    }
}


}

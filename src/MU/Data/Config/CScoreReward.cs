
/*
 * Holds one q_score_reward row: two ints read directly, then a string index for q_reward. The
 * getter resolves that index through GetString unless a setter supplied a non-null value.
 */
namespace MU.Data.Config
{
public class CScoreReward : CfgBean
{
    	private int _q_id;
	private int _q_score;
	private int idx_q_reward;
	private string _q_reward;
    public CScoreReward()
    {
    }
    public static string TableName = "q_score_reward";
	
	public int q_id { 
		get { 
			return _q_id; 
		} set { 
			_q_id = value; 
		} 
	} 
	
	public int q_score { 
		get { 
			return _q_score; 
		} set { 
			_q_score = value; 
		} 
	} 
	
	public string q_reward { 
		get { 
			return _q_reward==null?GetString(idx_q_reward):_q_reward; 
		} set { 
			_q_reward = value; 
		} 
	} 
	
    /// <summary>
    /// Three reads in column order; always returns true.
    /// </summary>
    protected override bool reading()
    {
        _q_id = readInt();
        _q_score = readInt();
        idx_q_reward = ReadStringIdx();
		return true;
    }
}


}

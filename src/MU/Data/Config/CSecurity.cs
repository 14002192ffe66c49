
/*
 * Holds one q_security row: an int id read directly and a question kept as a string index, which
 * the q_question getter passes to GetString unless a setter stored text.
 */
namespace MU.Data.Config
{
public class CSecurity : CfgBean
{
    	private int _q_id;
	private int idx_q_question;
	private string _q_question;
    public CSecurity()
    {
    }
    public static string TableName = "q_security";
	
	public int q_id { 
		get { 
			return _q_id; 
		} set { 
			_q_id = value; 
		} 
	} 
	
	public string q_question { 
		get { 
			return _q_question==null?GetString(idx_q_question):_q_question; 
		} set { 
			_q_question = value; 
		} 
	} 
	
    protected override bool reading()
    {
        _q_id = readInt();
        idx_q_question = ReadStringIdx();
		return true;
    }
}


}


/*
 * Holds one row of the q_role_convert config table. reading() fills the int columns directly and
 * stores only index values for the string columns. The string properties pass those indexes to
 * GetString each time they are read, since nothing caches the result. Setting a string property
 * stores text that the getter returns from then on instead of the looked-up value, and setting it
 * back to null restores the lookup. The order of calls in reading() fixes the column layout, so it
 * must match the data being read.
 */
namespace MU.Data.Config
{
public class CRoleConvert : CfgBean
{
    	private int _q_id;
	private int _q_itemid;
	/// <summary>
	/// Index from ReadStringIdx, paired with _q_role; every idx_ field below pairs with its string
	/// field the same way.
	/// </summary>
	private int idx_q_role;
	private string _q_role;
	private int idx_q_map;
	private string _q_map;
	private int idx_q_level;
	private string _q_level;
	private int _q_bag;
	private int idx_q_task;
	private string _q_task;
	private int idx_q_back_item;
	private string _q_back_item;
	private int idx_q_back_item2;
	private string _q_back_item2;
	private int idx_q_level_client;
	private string _q_level_client;
	private int _q_convert_id_directly;
    public CRoleConvert()
    {
    }
    public static string TableName = "q_role_convert";
	
	public int q_id { 
		get { 
			return _q_id; 
		} set { 
			_q_id = value; 
		} 
	} 
	
	public int q_itemid { 
		get { 
			return _q_itemid; 
		} set { 
			_q_itemid = value; 
		} 
	} 
	
	public string q_role { 
		get { 
			return _q_role==null?GetString(idx_q_role):_q_role; 
		} set { 
			_q_role = value; 
		} 
	} 
	
	public string q_map { 
		get { 
			return _q_map==null?GetString(idx_q_map):_q_map; 
		} set { 
			_q_map = value; 
		} 
	} 
	
	public string q_level { 
		get { 
			return _q_level==null?GetString(idx_q_level):_q_level; 
		} set { 
			_q_level = value; 
		} 
	} 
	
	public int q_bag { 
		get { 
			return _q_bag; 
		} set { 
			_q_bag = value; 
		} 
	} 
	
	public string q_task { 
		get { 
			return _q_task==null?GetString(idx_q_task):_q_task; 
		} set { 
			_q_task = value; 
		} 
	} 
	
	public string q_back_item { 
		get { 
			return _q_back_item==null?GetString(idx_q_back_item):_q_back_item; 
		} set { 
			_q_back_item = value; 
		} 
	} 
	
	public string q_back_item2 { 
		get { 
			return _q_back_item2==null?GetString(idx_q_back_item2):_q_back_item2; 
		} set { 
			_q_back_item2 = value; 
		} 
	} 
	
	public string q_level_client { 
		get { 
			return _q_level_client==null?GetString(idx_q_level_client):_q_level_client; 
		} set { 
			_q_level_client = value; 
		} 
	} 
	
	public int q_convert_id_directly { 
		get { 
			return _q_convert_id_directly; 
		} set { 
			_q_convert_id_directly = value; 
		} 
	} 
	
    /// <summary>
    /// Takes eleven values in column order: four ints and seven string indexes, interleaved. The
    /// calls carry no position, so moving one shifts every later column into the wrong field.
    /// Always returns true.
    /// </summary>
    protected override bool reading()
    {
        _q_id = readInt();
        _q_itemid = readInt();
        idx_q_role = ReadStringIdx();
        idx_q_map = ReadStringIdx();
        idx_q_level = ReadStringIdx();
        _q_bag = readInt();
        idx_q_task = ReadStringIdx();
        idx_q_back_item = ReadStringIdx();
        idx_q_back_item2 = ReadStringIdx();
        idx_q_level_client = ReadStringIdx();
        _q_convert_id_directly = readInt();
		return true;
    }
}


}

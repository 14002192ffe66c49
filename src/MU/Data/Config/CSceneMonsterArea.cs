
/*
 * Holds one row of the q_scene_monster_area table, in which every column is an int. reading()
 * fills all fifteen backing fields in sequence, and the properties simply get or set them. No
 * string lookup is involved, so values read stay as they are until a setter replaces them.
 */
namespace MU.Data.Config
{
public class CSceneMonsterArea : CfgBean
{
    	private int _q_id;
	private int _q_mapid;
	private int _q_monster_model;
	private int _q_monster_num;
	private int _q_center_x;
	private int _q_center_y;
	private int _q_radius;
	private int _q_relive;
	private int _q_attack;
	private int _q_patrol_time;
	private int _q_patrol_pro;
	private int _q_whether_display;
	private int _q_add_monster_model;
	private int _q_rate;
	private int _q_special;
    public CSceneMonsterArea()
    {
    }
    /// <summary>
    /// Public and static but not readonly, so assigning it anywhere changes the name seen for every
    /// instance of this class.
    /// </summary>
    public static string TableName = "q_scene_monster_area";
	
	public int q_id { 
		get { 
			return _q_id; 
		} set { 
			_q_id = value; 
		} 
	} 
	
	public int q_mapid { 
		get { 
			return _q_mapid; 
		} set { 
			_q_mapid = value; 
		} 
	} 
	
	public int q_monster_model { 
		get { 
			return _q_monster_model; 
		} set { 
			_q_monster_model = value; 
		} 
	} 
	
	public int q_monster_num { 
		get { 
			return _q_monster_num; 
		} set { 
			_q_monster_num = value; 
		} 
	} 
	
	public int q_center_x { 
		get { 
			return _q_center_x; 
		} set { 
			_q_center_x = value; 
		} 
	} 
	
	public int q_center_y { 
		get { 
			return _q_center_y; 
		} set { 
			_q_center_y = value; 
		} 
	} 
	
	public int q_radius { 
		get { 
			return _q_radius; 
		} set { 
			_q_radius = value; 
		} 
	} 
	
	public int q_relive { 
		get { 
			return _q_relive; 
		} set { 
			_q_relive = value; 
		} 
	} 
	
	public int q_attack { 
		get { 
			return _q_attack; 
		} set { 
			_q_attack = value; 
		} 
	} 
	
	public int q_patrol_time { 
		get { 
			return _q_patrol_time; 
		} set { 
			_q_patrol_time = value; 
		} 
	} 
	
	public int q_patrol_pro { 
		get { 
			return _q_patrol_pro; 
		} set { 
			_q_patrol_pro = value; 
		} 
	} 
	
	public int q_whether_display { 
		get { 
			return _q_whether_display; 
		} set { 
			_q_whether_display = value; 
		} 
	} 
	
	public int q_add_monster_model { 
		get { 
			return _q_add_monster_model; 
		} set { 
			_q_add_monster_model = value; 
		} 
	} 
	
	public int q_rate { 
		get { 
			return _q_rate; 
		} set { 
			_q_rate = value; 
		} 
	} 
	
	public int q_special { 
		get { 
			return _q_special; 
		} set { 
			_q_special = value; 
		} 
	} 
	
    /// <summary>
    /// Reads fifteen ints in column order, q_id first and q_special last. The calls take no
    /// position, so only their order decides where each value lands; swapping the two centre reads,
    /// for example, would put the y value into q_center_x. Always returns true, so no row is
    /// rejected here.
    /// </summary>
    protected override bool reading()
    {
        _q_id = readInt();
        _q_mapid = readInt();
        _q_monster_model = readInt();
        _q_monster_num = readInt();
        _q_center_x = readInt();
        _q_center_y = readInt();
        _q_radius = readInt();
        _q_relive = readInt();
        _q_attack = readInt();
        _q_patrol_time = readInt();
        _q_patrol_pro = readInt();
        _q_whether_display = readInt();
        _q_add_monster_model = readInt();
        _q_rate = readInt();
        _q_special = readInt();
		return true;
    }
}


}

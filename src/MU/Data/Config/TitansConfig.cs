/*
 * Declares eight row types for configuration tables, each derived from CfgBean and each naming its
 * table through a static TableName. Loading goes through the overridden reading(), which pulls one
 * row's columns in a fixed order with readInt() and ReadStringIdx(). Integer columns are stored
 * directly, while text columns keep only the index that ReadStringIdx() returns. A text property
 * resolves that index through GetString() when it is read, unless a non-null value has been
 * assigned through its setter. Since each reading() consumes columns in sequence, its call order
 * must match the column layout of its table.
 */
namespace MU.Data.Config
{
/// <summary>
/// One row of the q_titans_broadcast table: an integer id followed by three text columns.
/// </summary>
public class CTitansBroadcast : CfgBean 
{
    public CTitansBroadcast() {}

	/// <summary>
	/// Lookups by table name use this string, so it has to match the name of the data table whose
	/// rows reading() parses.
	/// </summary>
	public static string TableName = "q_titans_broadcast";
    private int _q_id;
        public int q_id
    {
        get { return _q_id; }
        set { _q_id=value; }
    }

    /// <summary>
    /// Index returned by ReadStringIdx() during reading(); it is turned into text only when
    /// q_kill_broadcast is read.
    /// </summary>
    private int idx_q_kill_broadcast;
    /// <summary>
    /// Override for the looked-up text; null means "use the index", and a non-null value set
    /// through the property takes precedence.
    /// </summary>
    private string _q_kill_broadcast;
    public string q_kill_broadcast
    {
        // The lookup result is not stored, so every read with no override calls GetString() again.
        // For example, with idx_q_kill_broadcast = 7 and no override, the getter returns
        // GetString(7); after assigning "x" it returns "x"; assigning null again returns to
        // GetString(7).
        get { return _q_kill_broadcast == null ? GetString(idx_q_kill_broadcast) : _q_kill_broadcast; }
        set { _q_kill_broadcast = value; }
    }

    private int idx_q_desc;
    private string _q_desc;
    public string q_desc
    {
        get { return _q_desc == null ? GetString(idx_q_desc) : _q_desc; }
        set { _q_desc = value; }
    }

    private int idx_q_kill_music;
    private string _q_kill_music;
    public string q_kill_music
    {
        get { return _q_kill_music == null ? GetString(idx_q_kill_music) : _q_kill_music; }
        set { _q_kill_music = value; }
    }


    /// <summary>
    /// Each call consumes exactly one int and three string indexes, in column order. Moving any of
    /// these lines shifts every later column into the wrong field. The method always returns true,
    /// so it reports no failure of its own.
    /// </summary>
    protected override bool reading()
    {
        // The id comes first, ahead of any string index, so it must be read first.
        _q_id=readInt();
        idx_q_kill_broadcast=ReadStringIdx();
        idx_q_desc=ReadStringIdx();
        idx_q_kill_music=ReadStringIdx();
		return true;
    }
}
	
/// <summary>
/// One row of q_titans_point: three integer columns followed by a single text column, q_awards,
/// which is resolved lazily.
/// </summary>
public class CTitansPoint : CfgBean 
{
    public CTitansPoint() {}

	public static string TableName = "q_titans_point";
    private int _q_id;
        public int q_id
    {
        get { return _q_id; }
        set { _q_id=value; }
    }

    private int _q_season_id;
    public int q_season_id
    {
        get { return _q_season_id; }
        set { _q_season_id = value; }
    }

    private int _q_season_point;
    public int q_season_point
    {
        get { return _q_season_point; }
        set { _q_season_point = value; }
    }

    private int idx_q_awards;
    private string _q_awards;
    public string q_awards
    {
        get { return _q_awards == null ? GetString(idx_q_awards) : _q_awards; }
        set { _q_awards = value; }
    }


    /// <summary>
    /// Reads the three integers before the awards index, matching the order of the declared fields.
    /// </summary>
    protected override bool reading()
    {
        _q_id=readInt();
        _q_season_id=readInt();
        _q_season_point=readInt();
        idx_q_awards=ReadStringIdx();
		return true;
    }
}
	
/// <summary>
/// One row of q_titans_rank, which holds two text columns (name and icon) around three integer
/// columns.
/// </summary>
public class CTitansRank : CfgBean 
{
    public CTitansRank() {}

	public static string TableName = "q_titans_rank";
    private int _q_id;
        public int q_id
    {
        get { return _q_id; }
        set { _q_id=value; }
    }

    private int idx_q_name;
    private string _q_name;
    public string q_name
    {
        get { return _q_name == null ? GetString(idx_q_name) : _q_name; }
        set { _q_name = value; }
    }

    /// <summary>
    /// Lower and upper score values are stored independently; nothing here checks that q_score_min
    /// is not greater than q_score_max.
    /// </summary>
    private int _q_score_min;
    public int q_score_min
    {
        get { return _q_score_min; }
        set { _q_score_min = value; }
    }

    private int _q_score_max;
    public int q_score_max
    {
        get { return _q_score_max; }
        set { _q_score_max = value; }
    }

    private int _q_season_reset;
    public int q_season_reset
    {
        get { return _q_season_reset; }
        set { _q_season_reset = value; }
    }

    private int idx_q_icon;
    private string _q_icon;
    public string q_icon
    {
        get { return _q_icon == null ? GetString(idx_q_icon) : _q_icon; }
        set { _q_icon = value; }
    }


    /// <summary>
    /// Columns alternate between types: id, name index, three ints, then icon index. Reading an int
    /// where a string index belongs would misalign the rest of the row.
    /// </summary>
    protected override bool reading()
    {
        _q_id=readInt();
        idx_q_name=ReadStringIdx();
        _q_score_min=readInt();
        _q_score_max=readInt();
        _q_season_reset=readInt();
        idx_q_icon=ReadStringIdx();
		return true;
    }
}
	
/// <summary>
/// One row of q_titans_ring. It is the widest table here, with six text columns and three integer
/// columns, and q_level is stored as text rather than as a number.
/// </summary>
public class CTitansRing : CfgBean 
{
    public CTitansRing() {}

	public static string TableName = "q_titans_ring";
    private int _q_id;
        public int q_id
    {
        get { return _q_id; }
        set { _q_id=value; }
    }

    private int idx_q_title;
    private string _q_title;
    public string q_title
    {
        get { return _q_title == null ? GetString(idx_q_title) : _q_title; }
        set { _q_title = value; }
    }

    private int _q_quality;
    public int q_quality
    {
        get { return _q_quality; }
        set { _q_quality = value; }
    }

    /// <summary>
    /// q_level is read with ReadStringIdx(), so its value reaches callers as a string from
    /// GetString() and never as an int.
    /// </summary>
    private int idx_q_level;
    private string _q_level;
    public string q_level
    {
        get { return _q_level == null ? GetString(idx_q_level) : _q_level; }
        set { _q_level = value; }
    }

    private int idx_q_trophy;
    private string _q_trophy;
    public string q_trophy
    {
        get { return _q_trophy == null ? GetString(idx_q_trophy) : _q_trophy; }
        set { _q_trophy = value; }
    }

    private int idx_q_property;
    private string _q_property;
    public string q_property
    {
        get { return _q_property == null ? GetString(idx_q_property) : _q_property; }
        set { _q_property = value; }
    }

    private int idx_q_specialpro;
    private string _q_specialpro;
    public string q_specialpro
    {
        get { return _q_specialpro == null ? GetString(idx_q_specialpro) : _q_specialpro; }
        set { _q_specialpro = value; }
    }

    private int idx_q_effect;
    private string _q_effect;
    public string q_effect
    {
        get { return _q_effect == null ? GetString(idx_q_effect) : _q_effect; }
        set { _q_effect = value; }
    }

    private int _q_fight;
    public int q_fight
    {
        get { return _q_fight; }
        set { _q_fight = value; }
    }

    private int idx_q_summary;
    private string _q_summary;
    public string q_summary
    {
        get { return _q_summary == null ? GetString(idx_q_summary) : _q_summary; }
        set { _q_summary = value; }
    }


    /// <summary>
    /// The integers sit at positions 1, 3 and 9, with q_quality and q_fight falling between runs of
    /// string indexes. Any column added to the table must be inserted here at the same position.
    /// </summary>
    protected override bool reading()
    {
        _q_id=readInt();
        idx_q_title=ReadStringIdx();
        _q_quality=readInt();
        idx_q_level=ReadStringIdx();
        idx_q_trophy=ReadStringIdx();
        idx_q_property=ReadStringIdx();
        idx_q_specialpro=ReadStringIdx();
        idx_q_effect=ReadStringIdx();
        _q_fight=readInt();
        idx_q_summary=ReadStringIdx();
		return true;
    }
}
	
/// <summary>
/// One row of q_titans_score. Apart from the name, every column is an integer, so only q_name goes
/// through GetString().
/// </summary>
public class CTitansScore : CfgBean 
{
    public CTitansScore() {}

	public static string TableName = "q_titans_score";
    private int _q_id;
        public int q_id
    {
        get { return _q_id; }
        set { _q_id=value; }
    }

    private int idx_q_name;
    private string _q_name;
    public string q_name
    {
        get { return _q_name == null ? GetString(idx_q_name) : _q_name; }
        set { _q_name = value; }
    }

    private int _q_win;
    public int q_win
    {
        get { return _q_win; }
        set { _q_win = value; }
    }

    private int _q_lost;
    public int q_lost
    {
        get { return _q_lost; }
        set { _q_lost = value; }
    }

    private int _q_peace;
    public int q_peace
    {
        get { return _q_peace; }
        set { _q_peace = value; }
    }

    private int _q_win_honor;
    public int q_win_honor
    {
        get { return _q_win_honor; }
        set { _q_win_honor = value; }
    }

    private int _q_lost_honor;
    public int q_lost_honor
    {
        get { return _q_lost_honor; }
        set { _q_lost_honor = value; }
    }

    private int _q_rank_peace;
    public int q_rank_peace
    {
        get { return _q_rank_peace; }
        set { _q_rank_peace = value; }
    }

    private int _q_streak_score;
    public int q_streak_score
    {
        get { return _q_streak_score; }
        set { _q_streak_score = value; }
    }


    /// <summary>
    /// Reads one int, one string index and then seven ints, consuming nine columns in total.
    /// </summary>
    protected override bool reading()
    {
        _q_id=readInt();
        idx_q_name=ReadStringIdx();
        _q_win=readInt();
        _q_lost=readInt();
        _q_peace=readInt();
        _q_win_honor=readInt();
        _q_lost_honor=readInt();
        _q_rank_peace=readInt();
        _q_streak_score=readInt();
		return true;
    }
}
	
/// <summary>
/// One row of q_titans_season_awards, which combines integer keys (season, type, ring and ring
/// attribute) with three text columns: value, name and awards.
/// </summary>
public class CTitansSeasonAwards : CfgBean 
{
    public CTitansSeasonAwards() {}

	public static string TableName = "q_titans_season_awards";
    private int _q_id;
        public int q_id
    {
        get { return _q_id; }
        set { _q_id=value; }
    }

    private int _q_season_id;
    public int q_season_id
    {
        get { return _q_season_id; }
        set { _q_season_id = value; }
    }

    private int _q_type;
    public int q_type
    {
        get { return _q_type; }
        set { _q_type = value; }
    }

    /// <summary>
    /// q_value is a text column here, whereas the field with the same name in CTitansTask is an
    /// int.
    /// </summary>
    private int idx_q_value;
    private string _q_value;
    public string q_value
    {
        get { return _q_value == null ? GetString(idx_q_value) : _q_value; }
        set { _q_value = value; }
    }

    private int idx_q_name;
    private string _q_name;
    public string q_name
    {
        get { return _q_name == null ? GetString(idx_q_name) : _q_name; }
        set { _q_name = value; }
    }

    private int _q_ring_id;
    public int q_ring_id
    {
        get { return _q_ring_id; }
        set { _q_ring_id = value; }
    }

    private int _q_ring_attr_id;
    public int q_ring_attr_id
    {
        get { return _q_ring_attr_id; }
        set { _q_ring_attr_id = value; }
    }

    private int idx_q_awards;
    private string _q_awards;
    public string q_awards
    {
        get { return _q_awards == null ? GetString(idx_q_awards) : _q_awards; }
        set { _q_awards = value; }
    }


    /// <summary>
    /// Interleaves ints and string indexes: three ints, two indexes, two ints, then one final
    /// index.
    /// </summary>
    protected override bool reading()
    {
        _q_id=readInt();
        _q_season_id=readInt();
        _q_type=readInt();
        idx_q_value=ReadStringIdx();
        idx_q_name=ReadStringIdx();
        _q_ring_id=readInt();
        _q_ring_attr_id=readInt();
        idx_q_awards=ReadStringIdx();
		return true;
    }
}
	
/// <summary>
/// One row of q_titans_strength: an integer id and point value alongside four text columns that are
/// resolved lazily.
/// </summary>
public class CTitansStrength : CfgBean 
{
    public CTitansStrength() {}

	public static string TableName = "q_titans_strength";
    private int _q_id;
        public int q_id
    {
        get { return _q_id; }
        set { _q_id=value; }
    }

    private int idx_q_name;
    private string _q_name;
    public string q_name
    {
        get { return _q_name == null ? GetString(idx_q_name) : _q_name; }
        set { _q_name = value; }
    }

    private int _q_point;
    public int q_point
    {
        get { return _q_point; }
        set { _q_point = value; }
    }

    private int idx_q_desc;
    private string _q_desc;
    public string q_desc
    {
        get { return _q_desc == null ? GetString(idx_q_desc) : _q_desc; }
        set { _q_desc = value; }
    }

    private int idx_q_icon;
    private string _q_icon;
    public string q_icon
    {
        get { return _q_icon == null ? GetString(idx_q_icon) : _q_icon; }
        set { _q_icon = value; }
    }

    private int idx_q_tips;
    private string _q_tips;
    public string q_tips
    {
        get { return _q_tips == null ? GetString(idx_q_tips) : _q_tips; }
        set { _q_tips = value; }
    }


    /// <summary>
    /// Only the id and q_point are stored directly; the four other reads keep indexes for
    /// GetString().
    /// </summary>
    protected override bool reading()
    {
        _q_id=readInt();
        idx_q_name=ReadStringIdx();
        _q_point=readInt();
        idx_q_desc=ReadStringIdx();
        idx_q_icon=ReadStringIdx();
        idx_q_tips=ReadStringIdx();
		return true;
    }
}
	
/// <summary>
/// One row of q_titans_task, with two text columns (q_aim and q_des) placed between integer
/// columns.
/// </summary>
public class CTitansTask : CfgBean 
{
    public CTitansTask() {}

	public static string TableName = "q_titans_task";
    private int _q_id;
        public int q_id
    {
        get { return _q_id; }
        set { _q_id=value; }
    }

    private int _q_index;
    public int q_index
    {
        get { return _q_index; }
        set { _q_index = value; }
    }

    private int idx_q_aim;
    private string _q_aim;
    public string q_aim
    {
        get { return _q_aim == null ? GetString(idx_q_aim) : _q_aim; }
        set { _q_aim = value; }
    }

    private int idx_q_des;
    private string _q_des;
    public string q_des
    {
        get { return _q_des == null ? GetString(idx_q_des) : _q_des; }
        set { _q_des = value; }
    }

    private int _q_reward;
    public int q_reward
    {
        get { return _q_reward; }
        set { _q_reward = value; }
    }

    /// <summary>
    /// Unlike CTitansSeasonAwards.q_value, this value is read with readInt() and is held as a
    /// number.
    /// </summary>
    private int _q_value;
    public int q_value
    {
        get { return _q_value; }
        set { _q_value = value; }
    }


    /// <summary>
    /// Reads two ints, two string indexes and two more ints, in the same order as the fields are
    /// declared.
    /// </summary>
    protected override bool reading()
    {
        _q_id=readInt();
        _q_index=readInt();
        idx_q_aim=ReadStringIdx();
        idx_q_des=ReadStringIdx();
        _q_reward=readInt();
        _q_value=readInt();
		return true;
    }
}
	
	
}

//auto gen, do not modify

namespace MU.Data.Net
{
/// <summary>
/// Message whose payload is one ItemUseInfo bean, encoded by writeBean and decoded by
/// readBean&lt;ItemUseInfo&gt;.
/// </summary>
public class ResItemUseChangeMessage : Message {
	// property
	private ItemUseInfo _useInfo;
	public ItemUseInfo useInfo {
		get{ return _useInfo;}
		set{ _useInfo = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		writeBean(useInfo);
		return true ;
	}
	
	public override int getId(){
		return 104117;
	}

	public string getQueue(){
		return null;
	}

	public string getServer(){
		return null;
	}

	protected override bool reading() {
		useInfo = readBean<ItemUseInfo>();
		return true ;
	}
}
}

//auto gen, do not modify

namespace MU.Data.Net
{
/// <summary>
/// Message whose payload is one ItemInfo bean, encoded by writeBean and decoded by
/// readBean&lt;ItemInfo&gt;.
/// </summary>
public class ResItemChangeMessage : Message {
	// property
	private ItemInfo _item;
	public ItemInfo item {
		get{ return _item;}
		set{ _item = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		writeBean(item);
		return true ;
	}
	
	public override int getId(){
		return 104103;
	}

	public string getQueue(){
		return null;
	}

	public string getServer(){
		return null;
	}

	protected override bool reading() {
		item = readBean<ItemInfo>();
		return true ;
	}
}
}

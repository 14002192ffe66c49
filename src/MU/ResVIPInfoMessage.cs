/*
 * Message 740100 whose whole payload is one VipInfo bean, passed to writeBean and rebuilt with
 * readBean<VipInfo>.
 */
namespace MU
{
namespace Data
{
namespace Net
{
public class ResVIPInfoMessage : Message
{
	/// <summary>
	/// Starts unset, so a fresh instance hands writeBean a null bean.
	/// </summary>
	private VipInfo _vipinfo ;


	public  ResVIPInfoMessage()
	{
	}

	public VipInfo vipinfo
	{
		get {
				return _vipinfo;
			}
		set { 
				_vipinfo = value;
			}
	}

	protected override  bool writing()
	{
		writeBean(vipinfo);
		return true;
	}

	public override  int getId()
	{
		return 740100;
	}

	public  string getQueue()
	{
		return null ;
	}

	public  string getServer()
	{
		return null ;
	}

	protected override  bool reading()
	{
		 vipinfo = this.readBean<VipInfo>();
		return true;
	}
}



}
}
}

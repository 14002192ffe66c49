
/*
 * Carries a single SoulEquipLabelInfo bean, so the payload is that bean's fields: an int
 * labelIndex and a counted list of EquipInfo. reading() replaces labelInfo with the bean that
 * readBean returns.
 */
namespace MU.Data.Net
{	
	public class ResOpenSoulEquipLabelMessage : Message
	{
		private SoulEquipLabelInfo _labelInfo; 
		public ResOpenSoulEquipLabelMessage()
		{
		}
		 		 
			public SoulEquipLabelInfo labelInfo
			{
				get{ return _labelInfo; }
				set{ _labelInfo = value; }
			}
		
		protected override bool writing()
		{
			writeBean(labelInfo);
			return true;
		}
		
		public override int getId()
		{
			return 700304;
		}

		public string getQueue(){
		    return null;
		}

		public string getServer(){
		    return null;
		}
		
		protected override bool reading()
		{
			labelInfo = readBean<SoulEquipLabelInfo>();
			return true;
		}
	}

}

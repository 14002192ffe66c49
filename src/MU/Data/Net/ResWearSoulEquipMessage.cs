
/*
 * Carries an EquipInfo bean followed by an int label.
 */
namespace MU.Data.Net
{	
	public class ResWearSoulEquipMessage : Message
	{
		private EquipInfo _equip; 
		private int _label; 
		public ResWearSoulEquipMessage()
		{
		}
		 		 
			public EquipInfo equip
			{
				get{ return _equip; }
				set{ _equip = value; }
			}
		 		 
			public int label
			{
				get{ return _label; }
				set{ _label = value; }
			}
		
		protected override bool writing()
		{
			writeBean(equip);
			writeInt(label);
			return true;
		}
		
		public override int getId()
		{
			return 700303;
		}

		public string getQueue(){
		    return null;
		}

		public string getServer(){
		    return null;
		}
		
		protected override bool reading()
		{
			// The bean is read first so that its nested fields are consumed before the label;
			// reading the label first would not match the layout writing() produces.
			equip = readBean<EquipInfo>();
			label = readInt();
			return true;
		}
	}

}

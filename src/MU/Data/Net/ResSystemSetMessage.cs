/*
 * Carries two ints, privateSet and overdueTime, then two counted lists of Setting beans, activity
 * and boss, and a trailing string shunDisturb. Each Setting is an int type plus a byte value,
 * encoded by the bean's own methods.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{	
	public class ResSystemSetMessage : Message
	{
		private int _privateSet; 
		private int _overdueTime; 
		private string _shunDisturb; 
		private List<Setting> _activity = new List<Setting>(); 
		private List<Setting> _boss = new List<Setting>(); 
		public ResSystemSetMessage()
		{
		}
		 		 
			public int privateSet
			{
				get{ return _privateSet; }
				set{ _privateSet = value; }
			}
		 		 
			public int overdueTime
			{
				get{ return _overdueTime; }
				set{ _overdueTime = value; }
			}
		 		 
			public List<Setting> activity
			{
				get{ return _activity; }
				set{ _activity = value; }
			}
		 		 
			public List<Setting> boss
			{
				get{ return _boss; }
				set{ _boss = value; }
			}
		 		 
			public string shunDisturb
			{
				get{ return _shunDisturb; }
				set{ _shunDisturb = value; }
			}
		
		protected override bool writing()
		{
			writeInt(privateSet);
			writeInt(overdueTime);
			// The activity list goes first, then boss; both hold Setting, so swapping the order on
			// one side would not fail but would exchange the two lists.
			writeShort(activity.Count);
			for (int i=0; i<activity.Count; i++)
			{
				writeBean(activity[i]);
			}
			
			writeShort(boss.Count);
			for (int i=0; i<boss.Count; i++)
			{
				writeBean(boss[i]);
			}
			
			writeString(shunDisturb);
			return true;
		}
		
		public override int getId()
		{
			return 700050;
		}

		public string getQueue(){
		    return null;
		}

		public string getServer(){
		    return null;
		}
		
		protected override bool reading()
		{
			privateSet = readInt();
			overdueTime = readInt();
			// Each count read here sets how many Setting beans follow before the next field.
			int activitySize = readShort();
			for (int i=0; i<activitySize; i++)
			{
				activity.Add(readBean<Setting>());
			}
			int bossSize = readShort();
			for (int i=0; i<bossSize; i++)
			{
				boss.Add(readBean<Setting>());
			}
			// The string comes last, after both list loops, matching writing().
			shunDisturb = readString();
			return true;
		}
	}

}

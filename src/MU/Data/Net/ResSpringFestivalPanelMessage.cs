/*
 * Carries an activityId, an open flag, two long timestamps, a counted list of
 * SpringFestivalBoxBean, an int bless and a counted list of SpringFestivalEventBean. The
 * properties are declared in a different order from the wire layout, so writing() and reading()
 * are the reference for field order.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{	
	public class ResSpringFestivalPanelMessage : Message
	{
		private int _activityId; 
		private bool _open; 
		private long _startTimestamp; 
		private long _endTimestamp; 
		private int _bless; 
		private List<SpringFestivalBoxBean> _boxes = new List<SpringFestivalBoxBean>(); 
		private List<SpringFestivalEventBean> _events = new List<SpringFestivalEventBean>(); 
		public ResSpringFestivalPanelMessage()
		{
		}
		 		 
			public int activityId
			{
				get{ return _activityId; }
				set{ _activityId = value; }
			}
		 		 
			public bool open
			{
				get{ return _open; }
				set{ _open = value; }
			}
		 		 
			public long startTimestamp
			{
				get{ return _startTimestamp; }
				set{ _startTimestamp = value; }
			}
		 		 
			public long endTimestamp
			{
				get{ return _endTimestamp; }
				set{ _endTimestamp = value; }
			}
		 		 
			public List<SpringFestivalBoxBean> boxes
			{
				get{ return _boxes; }
				set{ _boxes = value; }
			}
		 		 
			public int bless
			{
				get{ return _bless; }
				set{ _bless = value; }
			}
		 		 
			public List<SpringFestivalEventBean> events
			{
				get{ return _events; }
				set{ _events = value; }
			}
		
		protected override bool writing()
		{
			writeInt(activityId);
			writeBool(open);
			writeLong(startTimestamp);
			writeLong(endTimestamp);
			writeShort(boxes.Count);
			for (int i=0; i<boxes.Count; i++)
			{
				writeBean(boxes[i]);
			}
			
			// bless sits between the two lists on the wire, not after them; moving it would shift
			// the events count and break reading().
			writeInt(bless);
			writeShort(events.Count);
			for (int i=0; i<events.Count; i++)
			{
				writeBean(events[i]);
			}
			
			return true;
		}
		
		public override int getId()
		{
			return 110200;
		}

		public string getQueue(){
		    return null;
		}

		public string getServer(){
		    return null;
		}
		
		protected override bool reading()
		{
			activityId = readInt();
			open = readBool();
			startTimestamp = readLong();
			endTimestamp = readLong();
			// Each list is prefixed by its own count. With two boxes and no events, the reader
			// reads 2, two box beans, bless, then 0, and skips the event loop.
			int boxesSize = readShort();
			for (int i=0; i<boxesSize; i++)
			{
				boxes.Add(readBean<SpringFestivalBoxBean>());
			}
			bless = readInt();
			int eventsSize = readShort();
			for (int i=0; i<eventsSize; i++)
			{
				events.Add(readBean<SpringFestivalEventBean>());
			}
			return true;
		}
	}

}

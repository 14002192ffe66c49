/*
 * Carries a list of SoulEquipLabelInfo beans behind a count, passing each bean through writeBean
 * when writing and readBean when reading.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{	
	public class ResGetSoulEquipDataMessage : Message
	{
		private List<SoulEquipLabelInfo> _labelsInfo = new List<SoulEquipLabelInfo>(); 
		public ResGetSoulEquipDataMessage()
		{
		}
		 		 
			public List<SoulEquipLabelInfo> labelsInfo
			{
				get{ return _labelsInfo; }
				set{ _labelsInfo = value; }
			}
		
		protected override bool writing()
		{
			writeShort(labelsInfo.Count);
			for (int i=0; i<labelsInfo.Count; i++)
			{
				writeBean(labelsInfo[i]);
			}
			
			return true;
		}
		
		public override int getId()
		{
			return 700301;
		}

		public string getQueue(){
		    return null;
		}

		public string getServer(){
		    return null;
		}
		
		protected override bool reading()
		{
			// The count read first drives the loop; each readBean call returns one
			// SoulEquipLabelInfo, which is appended to the list in wire order.
			int labelsInfoSize = readShort();
			for (int i=0; i<labelsInfoSize; i++)
			{
				labelsInfo.Add(readBean<SoulEquipLabelInfo>());
			}
			return true;
		}
	}

}

/*
 * Response giving the cell count as an int, then the cell items as a StoreItemInfo list sent as a
 * short count plus beans.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	//所有格子物品
	public class ResGSItemInfosMessage : Message {
		//格子数量
		private int _cellnum;
		//格子物品信息
		private List<StoreItemInfo> _infos = new List<StoreItemInfo>();

		public ResGSItemInfosMessage(){}


		public int cellnum{
			set{ _cellnum = value;}
			get{return _cellnum;}
		}
		public List<StoreItemInfo> infos{
			set{ _infos = value;}
			get{ return _infos;}
		}
		
		/// <summary>
		/// cellnum and the list size are separate values. With cellnum 40 and two items, the body
		/// is int 40, short 2, then two beans, and nothing in this class ties the two numbers
		/// together.
		/// </summary>
		protected override bool writing()
		{
			writeInt(cellnum);
			writeShort(infos.Count);
			for(int i_infos=0;i_infos<infos.Count;i_infos++){
				writeBean(infos[i_infos]);
			}
			return true;
		}
		
		public override int getId()
		{
			return 730360;
		}
		public  string getQueue() {
			return null;
		}
		public  string getServer() {
			return null;
		}
		protected override bool reading()
		{
			cellnum = readInt();
			int size_infos = readShort();
			for(int i_infos=0;i_infos<size_infos;i_infos++){
				infos.Add(this.readBean<StoreItemInfo>());
			}
			return true;
		}
	}
}

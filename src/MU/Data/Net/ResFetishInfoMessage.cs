/*
 * Full fetish state response under id 813011: a pack of ItemInfo beans, a list of unlocked int
 * values, the embedded ItemInfo beans, and then the unlockStep and leftNum ints. Each list is a
 * short count followed by its elements. Reading walks the three lists in that same sequence before
 * the two trailing ints.
 */
using MU.Data.Net;

using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResFetishInfoMessage : Message {
		/// <summary>
		/// All three lists start empty, so a new response writes three zero counts before the two
		/// ints.
		/// </summary>
		private List<ItemInfo> _fetishPack = new List<ItemInfo>();
		private List<int> _unlockFetishs = new List<int>();
		private List<ItemInfo> _embedFethis = new List<ItemInfo>();
		private int _unlockStep;
		private int _leftNum;
		 public ResFetishInfoMessage() 
		{
		}
		 

		public List<ItemInfo> fetishPack 
		{
			get { return _fetishPack;}
			set { _fetishPack = value; }
		}
	
	//解锁出来的圣器集合
		public List<int> unlockFetishs 
		{
			get { return _unlockFetishs;}
			set { _unlockFetishs = value; }
		}
	
	//已经镶嵌的圣器
		public List<ItemInfo> embedFethis 
		{
			get { return _embedFethis;}
			set { _embedFethis = value; }
		}
	
		public int unlockStep 
		{
			get { return _unlockStep;}
			set { _unlockStep = value; }
		}
	
		public int leftNum 
		{
			get { return _leftNum;}
			set { _leftNum = value; }
		}
	

		protected override bool writing()
		{
			writeShort(fetishPack.Count);
			for (int i=0;i<fetishPack.Count;i++ ) 
			{
				writeBean(fetishPack[i]);
			}
			writeShort(unlockFetishs.Count);
			for (int i=0;i<unlockFetishs.Count;i++ ) 
			{
				writeInt(unlockFetishs[i]);
			}
			writeShort(embedFethis.Count);
			for (int i=0;i<embedFethis.Count;i++ ) 
			{
				writeBean(embedFethis[i]);
			}
			writeInt(this.unlockStep);
			writeInt(this.leftNum);
			return true;
		}

		public override int getId() {
				return 813011;
			}

			public string getQueue() {
				return null;
			}

			public string getServer() {
				return null;
			}
			
		protected override bool reading() 
		{
			// Each list's loop must finish before the next count is read. For counts 2, 0 and 1,
			// reading takes two beans, no ints and one bean, then reads unlockStep and leftNum.
			int fetishPack_Length = readShort();
			for (int i=0;i<fetishPack_Length;i++ ) 
			{
					fetishPack.Add(readBean<ItemInfo>());
			}
			int unlockFetishs_Length = readShort();
			for (int i=0;i<unlockFetishs_Length;i++ ) 
			{
				unlockFetishs.Add(readInt());
			}
			int embedFethis_Length = readShort();
			for (int i=0;i<embedFethis_Length;i++ ) 
			{
					embedFethis.Add(readBean<ItemInfo>());
			}
			this.unlockStep = readInt();
			this.leftNum = readInt();
			return true;
		}

		
	}
}

/*
 * Pairs a grid index with a nested ItemInfo bean. The int index is written first and the item bean
 * second, and reading restores both in that same order.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
    ///<summary>
    ///description: 寻宝格子信息
    ///</summary>
    public class  FindTreasureGrid : Bean {
		
	  //格子下标
	  private int _idx;
	  //物品信息
	  private ItemInfo _itemInfo;
	
	  public FindTreasureGrid(){
	  }
	
	  public int idx {
			get { return _idx;}
			set { _idx = value; }
		}

	  public ItemInfo itemInfo {
			get { return _itemInfo;}
			set { _itemInfo = value; }
		}


		protected override bool writing()
		{
			writeInt(this.idx);
			writeBean(this.itemInfo);
			return true;
		}

		protected override bool reading() 
		{
			this.idx = readInt();
			this.itemInfo = readBean<ItemInfo>();
			return true;
		}
	}
}

/*
 * Request to destroy a list of items by id, under message id 730130. The list is sent as a short
 * count followed by that many longs.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net {
  /// <summary>
  /// 销毁物品
  /// </summary>
  public class ReqDestroyItemMessage : Message {
    private List<long> _itemIdList = new List<long>();

    public ReqDestroyItemMessage() {
    }

    public List<long> itemIdList {
      get {
        return _itemIdList;
      }
      set {
        _itemIdList = value;
      }
    }

    protected override bool writing() {
      // The cast wraps a count above 32767 (for example, 32768 becomes -32768), and an empty list
      // sends just a count of 0.
      writeShort((short)itemIdList.Count);
      for ( int _i = 0; _i < itemIdList.Count; _i ++ ) {
        writeLong(itemIdList[_i]);
      }
      return true;
    }

    public override int getId() {
      return 730130;
    }

    public string getQueue() {
      return null;
    }

    public string getServer() {
      return null;
    }

    protected override bool reading() {
      int _l_itemIdList_1 = readShort();
      for ( int _i = 0; _i < _l_itemIdList_1; _i ++ ) {
        // Read ids are appended, so reading into a list that already holds entries keeps those
        // entries.
        itemIdList.Add(readLong());
      }
      return true;
    }
  }
}

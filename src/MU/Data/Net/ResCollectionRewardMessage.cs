/*
 * Sends a list of ItemInfo beans as a short count followed by each bean via writeBean. Reading
 * rebuilds the list with readBean<ItemInfo> for that many entries.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MU.Data.Net
{
  public class ResCollectionRewardMessage : Message
  {
    private List<ItemInfo> _itemList = new List<ItemInfo>();
    public List<ItemInfo> itemList
    {
      get { return _itemList; }
      set { _itemList = value; }
    }

    public ResCollectionRewardMessage()
    {
    }

    protected override bool writing()
    {
      writeShort(itemList.Count);
      for (int i = 0; i < itemList.Count; i++)
      {
        writeBean(itemList[i]);
      }
      return true;
    }

    public override int getId()
    {
      return 55001;
    }

    public string getQueue()
    {
      return null;
    }

    public string getServer()
    {
      return null;
    }

    protected override bool reading()
    {
      // With a count of 2, two beans are read and appended, in sent order, to the existing list.
      int itemListSize = readShort();
      for (int i = 0; i < itemListSize; i++)
      {
        itemList.Add(readBean<ItemInfo>());
      }
      return true;
    }
  }
}

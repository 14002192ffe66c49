/*
 * Holds one item's id, model, strengthen level, devoured count, strengthen count and a list of
 * EquipAttribute beans. The fields are serialized one by one in a fixed order, and reading mirrors
 * that order exactly.
 */
using MU.Data.Net;

using System.Collections.Generic;

namespace MU.Data.Net
{
    ///<summary>
    ///description: 圣器Bean
    ///</summary>
    public class  FetishInfo : Bean {
		
	  private long _id;
	  private int _modelId;
	  private int _strengthenLevel;
	  private int _devoured;
	  private int _strengNum;
	  /// <summary>
	  /// Starts as an empty list, so a new instance writes a zero count and reading has a list to
	  /// append to.
	  /// </summary>
	  private List<EquipAttribute> _itemAttributes = new List<EquipAttribute>();
	
	  public FetishInfo(){
	  }
	
	  public long id {
			get { return _id;}
			set { _id = value; }
		}

	  public int modelId {
			get { return _modelId;}
			set { _modelId = value; }
		}

	  public int strengthenLevel {
			get { return _strengthenLevel;}
			set { _strengthenLevel = value; }
		}

	  public int devoured {
			get { return _devoured;}
			set { _devoured = value; }
		}

	  public int strengNum {
			get { return _strengNum;}
			set { _strengNum = value; }
		}

	  public List<EquipAttribute> itemAttributes {
			get { return _itemAttributes;}
			set { _itemAttributes = value; }
		}


		protected override bool writing()
		{
			writeLong(this.id);
			writeInt(this.modelId);
			writeInt(this.strengthenLevel);
			writeInt(this.devoured);
			writeInt(this.strengNum);
			// The attribute list is written as a short count followed by each bean, which tells
			// the reader how many nested beans to parse.
			writeShort(itemAttributes.Count);
			for (int i=0;i<itemAttributes.Count;i++ ) 
			{
				writeBean(itemAttributes[i]);
			}
			return true;
		}

		protected override bool reading() 
		{
			this.id = readLong();
			this.modelId = readInt();
			this.strengthenLevel = readInt();
			this.devoured = readInt();
			this.strengNum = readInt();
			// Reads the count prefix first. The loop adds to the existing list, so reading into a
			// reused instance keeps any attributes it already held.
			int itemAttributes_Length = readShort();
			for (int i=0;i<itemAttributes_Length;i++ ) 
			{
					itemAttributes.Add(readBean<EquipAttribute>());
			}
			return true;
		}
	}
}

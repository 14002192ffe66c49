/*
 * Reports a batch of player attribute changes. The payload is two ints, attributeChangeReason and
 * modelId, then a short count and that many PlayerAttributeItem beans. Writing and reading walk
 * the fields in the same order, and the byte stream depends on that because no field carries a
 * name.
 */
using MU.Data;
using System.Collections.Generic;
using System;
using MU;
using MU.Data.Net;
					namespace MU.Data.Net { 

					public class ResPlayerAttributeChangeMessage: Message{
						/// <summary>
						/// Starts as an empty list so reading can append without a null check.
						/// Assigning null through the setter would make writing fail at Count.
						/// </summary>
						private List<PlayerAttributeItem> _attributeChangeList = new List<PlayerAttributeItem>();

						private int _attributeChangeReason;

						private int _modelId;

							public ResPlayerAttributeChangeMessage()
							{
							}

							public int attributeChangeReason{
								set{
									_attributeChangeReason = value;
								}
								get{
									return _attributeChangeReason;
								}
							}

							public int modelId{
								set{
									_modelId = value;
								}
								get{
									return _modelId;
								}
							}

							public List<PlayerAttributeItem> attributeChangeList{
								set{
									_attributeChangeList = value;
								}
								get{
									return _attributeChangeList;
								}
							}
			
							#region implemented abstract members of Message

							protected override bool writing ()
							{
								writeInt(attributeChangeReason);
								writeInt(modelId);
								// The count must be written before the items, so reading can size
								// its loop before it reaches the beans.
								writeShort(attributeChangeList.Count);
								for (int i = 0; i < attributeChangeList.Count; i++) {
									PlayerAttributeItem item = attributeChangeList[i];
									writeBean(item);
								}
								return true;
							}

							public override int getId ()
							{
								return 103119;
							}

							public string getQueue ()
							{
								return null;
							}

							public string getServer ()
							{
								return null;
							}

							protected override bool reading ()
							{
								 attributeChangeReason=readInt();
								 modelId=readInt();
								// The size read here bounds the loop, and items are appended. On a
								// fresh instance a size of 3 yields exactly three
								// PlayerAttributeItem entries.
								int attributeChangeListSize = readShort();
								for (int i0 = 0; i0 < attributeChangeListSize; i0++) {
									attributeChangeList.Add(readBean<PlayerAttributeItem>());
								}
								return true;
							}
			
							#endregion
						}
}

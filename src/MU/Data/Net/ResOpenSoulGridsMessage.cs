/*
 * Carries a list of integer ids across the wire. Writing emits a short count and then one int per
 * entry, and reading rebuilds the list from that same layout, so the two methods must keep the
 * same order.
 */
using MU.Data;
using System.Collections.Generic;
using System;
using MU;
using MU.Data.Net;
					namespace MU.Data.Net { 

					public class ResOpenSoulGridsMessage: Message{
						private List<int> _ids = new List<int>();

							public ResOpenSoulGridsMessage()
							{
							}

							public List<int> ids{
								set{
									_ids = value;
								}
								get{
									return _ids;
								}
							}
			
							#region implemented abstract members of Message

							protected override bool writing ()
							{
								// The count goes first so reading knows how many ints follow. For
								// ids [5, 9] the stream holds short 2, then int 5, then int 9. The
								// list must not be null here, or Count throws.
								writeShort(ids.Count);
								for (int i = 0; i < ids.Count; i++) {
									int item = ids[i];
									writeInt(item);
								}
								return true;
							}

							public override int getId ()
							{
								return 103219;
							}

							/// <summary>
							/// Returns null, as getServer does. Unlike getId, these two carry no
							/// override keyword.
							/// </summary>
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
								int idsSize = readShort();
								for (int i0 = 0; i0 < idsSize; i0++) {
									// Entries are appended to whatever the list already holds. A
									// fresh instance starts empty, so it ends with exactly idsSize
									// items, and a size of zero or less leaves it unchanged.
									ids.Add(readInt());
								}
								return true;
							}
			
							#endregion
						}
}

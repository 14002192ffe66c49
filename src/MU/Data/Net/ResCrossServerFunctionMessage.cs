/*
 * A message carrying a list of enabled ids as ints. The count in front is written with writeShort
 * and read back with readShort.
 */
using System;
using System.Collections.Generic;


namespace MU.Data.Net
{
	/// <summary>
	/// 开放的跨服功能
	///AR
	/// </summary>
	public class ResCrossServerFunctionMessage : Message
	{
		private List<int> _enableIds = new List<int>();
		public ResCrossServerFunctionMessage()
		{
		}

		public List<int> enableIds
		{
			get { return _enableIds; }
			set { _enableIds = value; }
		}


		/// <summary>
		/// write
		/// </summary>
		protected override bool writing(){
			// For ids 3 and 7, the stream holds count 2, then 3, then 7.
			writeShort(enableIds.Count);
			for(int i=0;i<enableIds.Count;i++){
				writeInt(enableIds[i]);
			}
			return true;
		}

		/// <summary>
		/// 消息ID
		/// </summary>
		public override int getId(){
			return 144900;
		}
		public string getQueue(){
			return null;
		}
		public string getServer(){
			return null;
		}
		/// <summary>
		/// 读
		/// </summary>
		protected override bool reading(){
			// Each read id is appended to enableIds, and a zero or negative count adds nothing.
			int enableIdsSize = readShort();
			for(int i=0;i<enableIdsSize;i++){
				enableIds.Add(readInt());
			}
			return true;
		}
	}
}

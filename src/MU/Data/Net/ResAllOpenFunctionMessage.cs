/*
 * A message listing function ids as ints, with a count in front. writing emits the count and then
 * each id, and reading reads the count and appends that many ids.
 */
using System;
using System.Collections.Generic;


namespace MU.Data.Net
{
	/// <summary>
	/// 玩家身上已经开启的功能
	///AR响应
	/// </summary>
	public class ResAllOpenFunctionMessage : Message
	{
		private List<int> _functionIds = new List<int>();
		public ResAllOpenFunctionMessage()
		{
		}

		public List<int> functionIds
		{
			get { return _functionIds; }
			set { _functionIds = value; }
		}


		/// <summary>
		/// write
		/// </summary>
		protected override bool writing(){
			writeShort(functionIds.Count);
			for(int i=0;i<functionIds.Count;i++){
				writeInt(functionIds[i]);
			}
			return true;
		}

		/// <summary>
		/// 消息ID
		/// </summary>
		public override int getId(){
			return 700111;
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
			// Ids are appended to functionIds without clearing it, and a count of zero or less
			// leaves the list unchanged.
			int functionIdsSize = readShort();
			for(int i=0;i<functionIdsSize;i++){
				functionIds.Add(readInt());
			}
			return true;
		}
	}
}

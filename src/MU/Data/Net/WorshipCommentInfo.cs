/*
 * Holds a long statueId followed by a list of comment strings with a short count in front. writing
 * sends the id, the count and each string, and reading mirrors that.
 */
using System;
using System.Collections.Generic;


namespace MU.Data.Net
{
	/// <summary>
	/// 留言
	///
	/// </summary>
	public class WorshipCommentInfo : Bean
	{
		private long _statueId;
		private List<string> _comments = new List<string>();
		public WorshipCommentInfo()
		{
		}

		public long statueId
		{
			get{
				return _statueId;
			}
			set{
				_statueId = value;
			}
		}

		public List<string> comments
		{
			get{
				return _comments;
			}
			set{
				_comments = value;
			}
		}


		protected override bool writing(){
			writeLong(statueId);
			writeShort(comments.Count);
			for(int i=0;  i< comments.Count;i++){
				writeString(comments[i]);
			}
			return true;
		}

		protected override bool reading(){
			statueId = readLong();
			// With two comments, reading takes the count 2 and appends both strings to comments
			// without clearing earlier entries.
			int commentsSize = readShort();
			for(int i=0;  i< commentsSize;i++){
				comments.Add(readString());
			}
			return true;
		}
	}
}

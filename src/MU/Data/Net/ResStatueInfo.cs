/*
 * Describes a statue: a player id, a list of comment strings, an OtherPlayerInfo bean, and two
 * 64-bit times for the last comment and the last declare. The nested bean sits between the list
 * and the times. When reading, its own layout therefore decides where lastCommentTime starts.
 */
using MU.Data.Net;
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResStatueInfo : Message {
		
		
		
		private long _playerId;
		public long playerId {
			get {
				return _playerId;
			}
			set {
				_playerId = value;
			}
		}
		
		private List<string> _comments = new List<string>();
		public List<string> comments {
			get {
				return _comments;
			}
			set {
				_comments = value;
			}
		}
		
		private OtherPlayerInfo _playerInfo;
		public OtherPlayerInfo playerInfo {
			get {
				return _playerInfo;
			}
			set {
				_playerInfo = value;
			}
		}
		
		private long _lastCommentTime;
		public long lastCommentTime {
			get {
				return _lastCommentTime;
			}
			set {
				_lastCommentTime = value;
			}
		}
		
		private long _lastDeclareTime;
		public long lastDeclareTime {
			get {
				return _lastDeclareTime;
			}
			set {
				_lastDeclareTime = value;
			}
		}
		
		protected override bool writing(){
			writeLong(playerId);
			writeShort(comments.Count);
			for (int i = 0; i < comments.Count; i++) {
				writeString (comments[i]);
			}
			// playerInfo is written as one nested bean after the comment list, matching the
			// readBean call in reading.
			writeBean(playerInfo);
			writeLong(lastCommentTime);
			writeLong(lastDeclareTime);
			return true;
		}
		
		public override int getId() {
			return 139555;
		}
		
		public string getQueue() {
			return null;
		}
		
		public string getServer() {
			return null;
		}

		protected override bool reading(){
			playerId = readLong();
			int comments_n = readShort();
			for (int i = 0; i < comments_n; i++) {
				comments.Add (readString());
			}
			// reading replaces playerInfo with the bean returned by readBean, while comments are
			// appended to the existing list.
			playerInfo = readBean<OtherPlayerInfo>();
			lastCommentTime = readLong();
			lastDeclareTime = readLong();
			return true;
		}
		
	}
}

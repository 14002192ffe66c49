/*
 * Carries an activity id, two string lists named award and playerName, and a remain value. Each
 * list has its own count in front and the two are sent back to back. Their lengths are
 * independent, and nothing in this class checks that they match.
 */
using MU.Data.Net;
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResPVPScoreRankActivityPanelMessage : Message {
		
		
		
		private int _activityId;
		public int activityId {
			get {
				return _activityId;
			}
			set {
				_activityId = value;
			}
		}
		
		private List<string> _award = new List<string>();
		public List<string> award {
			get {
				return _award;
			}
			set {
				_award = value;
			}
		}
		
		private List<string> _playerName = new List<string>();
		public List<string> playerName {
			get {
				return _playerName;
			}
			set {
				_playerName = value;
			}
		}
		
		private int _remain;
		public int remain {
			get {
				return _remain;
			}
			set {
				_remain = value;
			}
		}
		
		protected override bool writing(){
			writeInt(activityId);
			// With two award entries the stream holds count 2 and two strings, then playerName's
			// count and strings, then remain.
			writeShort(award.Count);
			for (int i = 0; i < award.Count; i++) {
				writeString (award[i]);
			}
			writeShort(playerName.Count);
			for (int i = 0; i < playerName.Count; i++) {
				writeString (playerName[i]);
			}
			writeInt(remain);
			return true;
		}
		
		public override int getId() {
			return 138204;
		}
		
		public string getQueue() {
			return null;
		}
		
		public string getServer() {
			return null;
		}

		protected override bool reading(){
			activityId = readInt();
			int award_n = readShort();
			for (int i = 0; i < award_n; i++) {
				award.Add (readString());
			}
			// playerName's count is read only after every award string, so the award count must be
			// right for this one to be found.
			int playerName_n = readShort();
			for (int i = 0; i < playerName_n; i++) {
				playerName.Add (readString());
			}
			remain = readInt();
			return true;
		}
		
	}
}

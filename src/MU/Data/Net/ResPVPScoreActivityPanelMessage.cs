/*
 * Describes a PVP score activity panel: activity id, a score, a list of
 * ScoreActivityAwardShowConfig entries and a remain value. Each config entry is its own nested
 * bean of two ints and a string.
 */
using MU.Data.Net;
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResPVPScoreActivityPanelMessage : Message {
		
		
		
		private int _activityId;
		public int activityId {
			get {
				return _activityId;
			}
			set {
				_activityId = value;
			}
		}
		
		private int _score;
		public int score {
			get {
				return _score;
			}
			set {
				_score = value;
			}
		}
		
		private List<ScoreActivityAwardShowConfig> _showConfigList = new List<ScoreActivityAwardShowConfig>();
		public List<ScoreActivityAwardShowConfig> showConfigList {
			get {
				return _showConfigList;
			}
			set {
				_showConfigList = value;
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
			writeInt(score);
			writeShort(showConfigList.Count);
			for (int i = 0; i < showConfigList.Count; i++) {
				writeBean (showConfigList[i]);
			}
			// remain comes after the list, so reading reaches it only once every config entry has
			// been consumed; a wrong list count shifts remain as well.
			writeInt(remain);
			return true;
		}
		
		public override int getId() {
			return 138201;
		}
		
		public string getQueue() {
			return null;
		}
		
		public string getServer() {
			return null;
		}

		protected override bool reading(){
			activityId = readInt();
			score = readInt();
			int showConfigList_n = readShort();
			for (int i = 0; i < showConfigList_n; i++) {
				// Each entry is read as a nested bean and appended to the list, which starts
				// empty.
				showConfigList.Add (readBean<ScoreActivityAwardShowConfig>());
			}
			remain = readInt();
			return true;
		}
		
	}
}

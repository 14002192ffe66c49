/*
 * Holds an artifact's state: level, experience, remaining extract count, a list of Remold entries
 * and a setting string. writing and reading walk the same fields in the same order. A change to
 * one must be mirrored in the other, or every later field is read from the wrong position.
 */
using MU.Data.Net;
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ArtifactInfo : Bean {
		
		
		
		private int _level;
		public int level {
			get {
				return _level;
			}
			set {
				_level = value;
			}
		}
		
		private long _exp;
		public long exp {
			get {
				return _exp;
			}
			set {
				_exp = value;
			}
		}
		
		private int _extractRemainTimes;
		public int extractRemainTimes {
			get {
				return _extractRemainTimes;
			}
			set {
				_extractRemainTimes = value;
			}
		}
		
		private List<Remold> _remolds = new List<Remold>();
		public List<Remold> remolds {
			get {
				return _remolds;
			}
			set {
				_remolds = value;
			}
		}
		
		private string _setting;
		public string setting {
			get {
				return _setting;
			}
			set {
				_setting = value;
			}
		}
		
		protected override bool writing(){
			writeInt(level);
			writeLong(exp);
			writeInt(extractRemainTimes);
			writeShort(remolds.Count);
			for (int i = 0; i < remolds.Count; i++) {
				writeBean (remolds[i]);
			}
			writeString(setting);
			return true;
		}
		
		protected override bool reading(){
			level = readInt();
			exp = readLong();
			extractRemainTimes = readInt();
			// The element count comes before the Remold entries, and each entry is then read as a
			// nested bean. With two entries the stream holds int, long, int, count 2, Remold,
			// Remold, string.
			int remolds_n = readShort();
			for (int i = 0; i < remolds_n; i++) {
				// Entries are appended to the list, which starts empty on a new instance.
				remolds.Add (readBean<Remold>());
			}
			setting = readString();
			return true;
		}
		
	}
}

/*
 * Request message carrying a single type value under the constant id from getId, with getQueue and
 * getServer both returning null.
 */
using System;

namespace MU.Data.Net {
    public class ReqHonorRankList : Message {
        private int _type;

        public ReqHonorRankList() {}

        public int  type{
            get {
                return _type;
            }
            set {
                _type = value;
            }
        }

        protected override bool writing() {
            // The int field is sent as a long, and reading() casts it back with (int), so any int
            // value makes the round trip unchanged.
            writeLong(_type);
            return true;
        }

        public override int getId() {
            return 600101;
        }

        public String getQueue() {
            return null;
        }

        public String getServer() {
            return null;
        }

        protected override bool reading() {
            _type = (int)readLong();
            return true;
        }
    }
}

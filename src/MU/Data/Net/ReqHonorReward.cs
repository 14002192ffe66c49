/*
 * Request message with one int type value and a constant id. Its layout is identical to
 * ReqHonorRankList, so only getId tells the two apart.
 */
using System;

namespace MU.Data.Net {
    public class ReqHonorReward : Message {
        private int _type;

        public ReqHonorReward() {}

        public int type {
            get {
                return _type;
            }
            set {
                _type = value;
            }
        }

        protected override bool writing() {
            // The value is widened to a long on the wire and cast back to int in reading().
            writeLong(_type);
            return true;
        }

        public override int getId() {
            return 600102;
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

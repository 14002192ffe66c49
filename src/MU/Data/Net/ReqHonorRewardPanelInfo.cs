/*
 * Sends one type value and identifies itself by the constant from getId, while getQueue and
 * getServer both return null.
 */
using System;

namespace MU.Data.Net {
    public class ReqHonorRewardPanelInfo : Message {
        private int _type;

        public ReqHonorRewardPanelInfo() {}

        public int  type{
            get {
                return _type;
            }
            set {
                _type = value;
            }
        }

        protected override bool writing() {
            writeLong(_type);
            return true;
        }

        public override int getId() {
            return 600103;
        }

        public String getQueue() {
            return null;
        }

        public String getServer() {
            return null;
        }

        protected override bool reading() {
            // The (int) cast drops the upper 32 bits of whatever long arrives, so a value above
            // int.MaxValue would come back changed.
            _type = (int)readLong();
            return true;
        }
    }
}

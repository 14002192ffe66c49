/*
 * Carries one row of a reward panel as three strings: rank range, name and rewards. writing()
 * sends them in that order and reading() restores them in the same order.
 */
namespace MU.Data.Net {
    public class HonorRewardPanleRank : Bean {
        /// <summary>
        /// No parsing is done on rankRange or rewards; both are written and read as opaque strings.
        /// </summary>
        private string _rankRange;
        private string _name;
        private string _rewards;

        public HonorRewardPanleRank() {}

        public string rankRange {
            get {
                return _rankRange;
            }
            set {
                _rankRange = value;
            }
        }

        public string name {
            get {
                return _name;
            }
            set {
                _name = value;
            }
        }

        public string rewards {
            get {
                return _rewards;
            }
            set {
                _rewards = value;
            }
        }

        /// <summary>
        /// Each value goes through writeString, so how a null string is sent is up to the Bean
        /// base.
        /// </summary>
        protected override bool writing() {
            writeString(rankRange);
            writeString(name);
            writeString(rewards);
            return true;
        }

        protected override bool reading() {
            rankRange = readString();
            name = readString();
            rewards = readString();
            return true;
        }
    }
}

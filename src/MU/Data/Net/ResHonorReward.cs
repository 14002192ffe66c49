/*
 * Response message with three int reward values, for guild, player and daily, written by writing()
 * and read by reading() in that same order under a constant id.
 */
using System;

namespace MU.Data.Net {
    public class ResHonorReward : Message {
        /// <summary>
        /// These are plain ints set by the sender; this class does no arithmetic or range checks on
        /// them, so zero and negative values pass through.
        /// </summary>
        private int _guildHonorReward;
        private int _playerHonorReward;
        private int _dailyHonorReward;

        public ResHonorReward() {}

        public int guildHonorReward{
            get {
                return _guildHonorReward;
            }
            set {
                _guildHonorReward = value;
            }
        }

        public int  playerHonorReward{
            get {
                return _playerHonorReward;
            }
            set {
                _playerHonorReward = value;
            }
        }

        public int dailyHonorReward{
            get {
                return _dailyHonorReward;
            }
            set {
                _dailyHonorReward = value;
            }
        }

        protected override bool writing() {
            writeInt(_guildHonorReward);
            writeInt(_playerHonorReward);
            writeInt(_dailyHonorReward);
            return true;
        }

        public override int getId() {
            return 600112;
        }

        public String getQueue() {
            return null;
        }

        public String getServer() {
            return null;
        }

        /// <summary>
        /// Reading assigns the backing fields directly and bypasses the setters, which makes no
        /// difference here because the setters only store the value.
        /// </summary>
        protected override bool reading() {
            _guildHonorReward = readInt();
            _playerHonorReward = readInt();
            _dailyHonorReward = readInt();
            return true;
        }
    }
}

/*
 * Sends a playerId long, followed by a RareEffect bean, under message id 130108. The nested bean
 * contributes its own type byte and star int.
 */
namespace MU.Data.Net {
    public class ResRareEffectMessage : Message {
        private long _playerId;
        private RareEffect _effect;
        public ResRareEffectMessage() {
        }
        public long playerId {
            get {
                return _playerId;
            }
            set {
                _playerId = value;
            }
        }
        public RareEffect effect {
            get {
                return _effect;
            }
            set {
                _effect = value;
            }
        }
        protected override bool writing() {
            writeLong(playerId);
            writeBean(effect);
            return true;
        }
        public override int getId() {
            return 130108;
        }
        public string getQueue() {
            return null;
        }
        public string getServer() {
            return null;
        }
        protected override bool reading() {
            playerId = readLong();
            // readBean<RareEffect> is called only after playerId has been read, matching the order
            // used in writing.
            effect = this.readBean<RareEffect>();
            return true;
        }
    }
}

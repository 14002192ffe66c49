/*
 * Response message carrying six ints: layer, addExp, exp, itemNum, diamond and level. writing()
 * and reading() handle them in that order through the property accessors, so the two methods must
 * change together whenever a field is added or moved.
 */
using System;

namespace MU.Data.Net {
    public class ResHorseUpgradeResultMessage : Message {
        private int _layer;
        /// <summary>
        /// addExp and exp are separate fields; nothing here derives one from the other or checks
        /// that they agree.
        /// </summary>
        private int _addExp;
        private int _exp;
        /// <summary>
        /// itemNum and diamond are passed through as sent with no range check, so zero and negative
        /// values are kept as they are.
        /// </summary>
        private int _itemNum;
        private int _diamond;
        private int _level;

        public ResHorseUpgradeResultMessage() {}

        public int layer {
            get {
                return _layer;
            }
            set {
                _layer = value;
            }
        }

        public int addExp {
            get {
                return _addExp;
            }
            set {
                _addExp = value;
            }
        }

        public int exp {
            get {
                return _exp;
            }
            set {
                _exp = value;
            }
        }

        public int itemNum {
            get {
                return _itemNum;
            }
            set {
                _itemNum = value;
            }
        }

        public int diamond {
            get {
                return _diamond;
            }
            set {
                _diamond = value;
            }
        }

        public int level {
            get {
                return _level;
            }
            set {
                _level = value;
            }
        }

        protected override bool writing() {
            writeInt(layer);
            writeInt(addExp);
            writeInt(exp);
            writeInt(itemNum);
            writeInt(diamond);
            writeInt(level);
            return true;
        }

        /// <summary>
        /// The id is a constant, the same for every instance.
        /// </summary>
        public override int getId() {
            return 126104;
        }

        public String getQueue() {
            return null;
        }

        public String getServer() {
            return null;
        }

        protected override bool reading() {
            layer = readInt();
            addExp = readInt();
            exp = readInt();
            itemNum = readInt();
            diamond = readInt();
            level = readInt();
            return true;
        }
    }
}

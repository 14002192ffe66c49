/*
 * Builds a compose request from an int compose_id, a byte type, two count-prefixed lists of long
 * ids (equipIds, then materials) and a trailing int position. Writing and reading walk the fields
 * in exactly that order under message id 103893.
 */
using System.Collections.Generic;

namespace MU.Data.Net {
    public class ReqComposeEquipToServerMessage : Message {
        private int _compose_id;
        private byte _type;
        /// <summary>
        /// position is declared with the other scalar fields but is serialized last, after both
        /// lists.
        /// </summary>
        private int _position;
        private List<long> _equipIds = new List<long>();
        private List<long> _materials = new List<long>();
        public ReqComposeEquipToServerMessage() {
        }
        public int compose_id {
            get {
                return _compose_id;
            }
            set {
                _compose_id = value;
            }
        }
        public byte type {
            get {
                return _type;
            }
            set {
                _type = value;
            }
        }
        public List<long> equipIds {
            get {
                return _equipIds;
            }
            set {
                _equipIds = value;
            }
        }
        public List<long> materials {
            get {
                return _materials;
            }
            set {
                _materials = value;
            }
        }
        public int position {
            get {
                return _position;
            }
            set {
                _position = value;
            }
        }
        protected override bool writing() {
            writeInt(compose_id);
            writeByte(type);
            // Each list is preceded by its count, written as a short. With 2 equip ids and 1
            // material, the stream runs compose_id, type, 2, id, id, 1, id, position.
            writeShort(equipIds.Count);
            for (int i = 0; i < equipIds.Count; i++) {
                writeLong(equipIds[i]);
            }
            writeShort(materials.Count);
            for (int i2 = 0; i2 < materials.Count; i2++) {
                writeLong(materials[i2]);
            }
            writeInt(position);
            return true;
        }
        public override int getId() {
            return 103893;
        }
        public string getQueue() {
            return null;
        }
        public string getServer() {
            return null;
        }
        protected override bool reading() {
            compose_id = readInt();
            type = readByte();
            // Each count is read into its own local just before its loop. The second list's count
            // is read only after every equipIds entry has been consumed.
            int count = readShort();
            for (int i = 0; i < count; i++) {
                // Entries are added to the existing lists, which are empty on a freshly
                // constructed instance.
                equipIds.Add(readLong());
            }
            int count2 = readShort();
            for (int i2 = 0; i2 < count2; i2++) {
                materials.Add(readLong());
            }
            position = readInt();
            return true;
        }
    }
}

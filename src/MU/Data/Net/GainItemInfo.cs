/*
 * Holds the six fields of one gained item and converts them to and from the protocol body by
 * overriding the Bean writing and reading hooks, which both walk the fields in the same fixed
 * order.
 */
namespace MU.Data.Net{
    public class GainItemInfo : Bean {
        private long _id;
        private int _modelId;
        private int _quality;
        private byte _rareStar;
        private int _num;
        private int _itemType;

        
        public long id { get {return _id;} set{_id = value;}}
        public int modelId { get {return _modelId;} set{_modelId = value;}}
        public int quality { get {return _quality;} set{_quality = value;}}
        public byte rareStar { get {return _rareStar;} set{_rareStar = value;}}
        public int num { get {return _num;} set{_num = value;}}
        public int itemType { get {return _itemType;} set{_itemType = value;}}
        // 写协议体
        protected override bool writing() {
            // The order is id, modelId, quality, rareStar, num, itemType, and reading takes them
            // back in this same order, so moving or adding a field must be done in both methods.
            writeLong(id);
            writeInt(modelId);
            writeInt(quality);
            writeByte(rareStar);
            writeInt(num);
            writeInt(itemType);
            return true;
        }
        // 读协议体
        protected override bool reading() {
            id = readLong();
            modelId = readInt();
            quality = readInt();
            rareStar = readByte();
            num = readInt();
            itemType = readInt();
            return true;
        }
    }
}

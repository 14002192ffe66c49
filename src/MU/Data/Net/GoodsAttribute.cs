/*
 * Carries one attribute record and converts it to and from the protocol body as a sequence of
 * ints, through the Bean writing and reading hooks.
 */
namespace MU.Data.Net{
    public class GoodsAttribute : Bean {
        private int _type;
        private int _value;
        private int _param;
        private int _minValue;
        private int _maxValue;

        public int type { get{return _type;} set{ _type = value;} }
        public int value { get{return _value;} set{_value = value;} }
        public int param { get{return _param;} set{_param = value;} } 
        public int minValue { get{return _minValue;} set{_minValue = value;} }
        public int maxValue { get{return _maxValue;} set{_maxValue = value;} }
        // 写协议体
        protected override bool writing() {
            // Four ints go out in the order type, value, param, maxValue, and reading must take
            // them back in that same order for each value to land in the right field.
            writeInt(type);
            writeInt(value);
            writeInt(param);
            
            writeInt(maxValue);
            
            return true;
        }
        // 读协议体
        protected override bool reading() {
            type = readInt();
            value = readInt();
            param = readInt();
            
            maxValue = readInt();
            
            return true;
        }
    }
}

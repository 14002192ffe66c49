/*
 * Holds one row of the q_roleresource config table. reading() pulls two ints and then three string
 * indices, in a fixed order, from the inherited CfgBean reader. Each string property resolves its
 * index through GetString, except when a value has been assigned through its setter.
 */
namespace MU.Data.Config
{
    public class CRoleresource : CfgBean
    {
        private int  _id;
        private int  _job;
        private int  idx_model_resourse;
        private string  _model_resourse = null;
        private int  idx_xuanjue;
        private string  _xuanjue = null;
        private int  idx_first_equip;
        private string  _first_equip = null;

        public int id
        {
            get{ return _id; }
            set { _id = value; }
        }
        public int job
        {
            get{ return _job; }
            set { _job = value; }
        }
        public string model_resourse
        {
            get{ return _model_resourse!=null?_model_resourse:GetString(idx_model_resourse); }
            set { _model_resourse = value; }
        }
        public string xuanjue
        {
            get{ return _xuanjue!=null?_xuanjue:GetString(idx_xuanjue); }
            set { _xuanjue = value; }
        }
        public string first_equip
        {
            get{ return _first_equip!=null?_first_equip:GetString(idx_first_equip); }
            set { _first_equip = value; }
        }

        public static string TableName = "q_roleresource";
        
        protected override bool reading()
        {
            // Reads are sequential, so this order must match the column order of the stored rows;
            // swapping any two lines shifts every later value onto the wrong field.
            _id = readInt();
            _job = readInt();
            idx_model_resourse = ReadStringIdx();
            idx_xuanjue = ReadStringIdx();
            idx_first_equip = ReadStringIdx();
            return true;
            
        }
    }
}

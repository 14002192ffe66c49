/*
 * Message wrapping a single ItemInfo bean. writing delegates the whole payload to writeBean.
 * reading builds a new ItemInfo with readBean and stores it in item, replacing any previous value.
 * getQueue and getServer return null.
 */
namespace MU.Data.Net
{
    public class ResStoreItemAddMessage : Message
    {

        private ItemInfo _item;
        public ItemInfo item
        {
            get { return _item; }
            set { _item = value; }
        }



        public ResStoreItemAddMessage()
        {
        }
        protected override bool writing()
        {
            writeBean(item);
            return true;
        }


        public override int getId()
        {
            return 112101;
        }

        public string getQueue()
        {
            return null;
        }

        public string getServer()
        {
            return null;
        }

        protected override bool reading()
        {
            {
                var tempbean = this.readBean<ItemInfo>();
                {
                    item = tempbean;
                }
            }
            return true;
        }

    }

}

/*
 * Same layout as the item-add message: one ItemInfo bean and nothing else, reported under its own
 * getId constant. reading assigns a freshly read ItemInfo to item rather than updating the old
 * object. getQueue and getServer return null.
 */
namespace MU.Data.Net
{
    public class ResStoreItemChangeMessage : Message
    {

        private ItemInfo _item;
        public ItemInfo item
        {
            get { return _item; }
            set { _item = value; }
        }



        public ResStoreItemChangeMessage()
        {
        }
        protected override bool writing()
        {
            writeBean(item);
            return true;
        }


        public override int getId()
        {
            return 112102;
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

/*
 * Carries a total-consume activity panel: an activity id, the seconds left, and a list of
 * LoginConsumeBean entries. writing sends the two ints, then a short count, then each bean.
 * reading restores the ints and appends that many decoded beans to the list already held. getId
 * returns the constant, and getQueue and getServer return null.
 */
using System.Collections.Generic;
using System;

namespace MU.Data.Net
{
    public class ResActivityLoginTotalConsumePanelMessage : Message
    {
        // ---------------------------------------
        private int _activityId;
        private int _leftSeconds;
        private List<LoginConsumeBean> _list = new List<LoginConsumeBean>();

        //----------------------------------------
        public ResActivityLoginTotalConsumePanelMessage()
        {

        }

        /// <summary>
        /// 195 累计充值，200 累计消耗，201 累计寻宝，202 累计返利
        /// </summary>
        public int activityId
        {
            get { return _activityId; }
            set { _activityId = value; }
        }

        public int leftSeconds
        {
            get { return _leftSeconds; }
            set { _leftSeconds = value; }
        }

        public List<LoginConsumeBean> list
        {
            get { return _list; }
            set { _list = value; }
        }

        //------------------------------------------
        protected override bool writing()
        {
            writeInt(activityId);
            writeInt(leftSeconds);
            // The count comes right after the two ints. An empty list writes just 0, and nothing
            // else follows it.
            writeShort(list.Count);
            for (int i = 0; i < list.Count; i++)
            {
            writeBean(list[i]);
            }
            return true;
        }

        public override int getId()
        {	//122202
            return 122202;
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
            activityId = readInt();
            leftSeconds = readInt();
            // The loop is the last step of the read, so the beans make up the rest of the body.
            int listSize=readShort();
            for (int i=0;i<listSize;i++)
            {
                list.Add(readBean<LoginConsumeBean>());
            }
            return true;
        }
    }
}

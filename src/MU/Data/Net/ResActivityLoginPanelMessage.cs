/*
 * Carries a login activity panel: an activity id and a type id, int start and end timestamps, and
 * a list of AwardShowBean entries. writing sends the four ints, then a short count, then each
 * bean. reading restores the ints in the same order and appends decoded beans to the list already
 * held. getId returns the constant, and getQueue and getServer return null.
 */
using System.Collections.Generic;
using System;

namespace MU.Data.Net
{
    public class ResActivityLoginPanelMessage : Message
    {
        // ---------------------------------------
        private int _activityId;
        private int _typeId;
        private int _startTimestamp;
        private int _endTimestamp;
        private List<AwardShowBean> _list = new List<AwardShowBean>();

        //----------------------------------------
        public ResActivityLoginPanelMessage()
        {

        }

        /// <summary>
        /// 186 累计充值
        /// 187 回流召集     召回
        /// 191 登录返利     回流
        /// 192 充值返利
        /// 193 登录辅导     登录有礼
        /// 196 煤矿排行     消耗
        /// </summary>
        public int activityId
        {
            get { return _activityId; }
            set { _activityId = value; }
        }

        /// <summary>
        /// 活动类型id
        /// </summary>
        public int typeId
        {
            get { return _typeId; }
            set { _typeId = value; }
        }

        /// <summary>
        /// 活动开始时间时间点
        /// </summary>
        public int startTimestamp
        {
            get { return _startTimestamp; }
            set { _startTimestamp = value; }
        }

        /// <summary>
        /// 活动关闭时间点
        /// </summary>
        public int endTimestamp
        {
            get { return _endTimestamp; }
            set { _endTimestamp = value; }
        }

        public List<AwardShowBean> list
        {
            get { return _list; }
            set { _list = value; }
        }

        //------------------------------------------
        protected override bool writing()
        {
            writeInt(activityId);
            writeInt(typeId);
            writeInt(startTimestamp);
            writeInt(endTimestamp);
            // The list count follows the four ints. For example, two entries are written as the
            // count 2 and then two writeBean calls.
            writeShort(list.Count);
            for (int i = 0; i < list.Count; i++)
            {
            writeBean(list[i]);
            }
            return true;
        }

        /// <summary>
        /// This id lies in the 700xxx range, not the 1222xx range used by the other login-activity
        /// responses in this group.
        /// </summary>
        public override int getId()
        {	//700109
            return 700109;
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
            typeId = readInt();
            startTimestamp = readInt();
            endTimestamp = readInt();
            // Beans are appended, not assigned, so the result depends on list starting empty, as
            // it does on a new instance.
            int listSize=readShort();
            for (int i=0;i<listSize;i++)
            {
                list.Add(readBean<AwardShowBean>());
            }
            return true;
        }
    }
}

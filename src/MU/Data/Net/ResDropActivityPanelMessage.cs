/*
 * Carries an activity id and a list of DropActivityBean exchange entries, serialized as one int, a
 * short count and that many beans; reading mirrors this and appends to the list. Unlike
 * ResDropActivityPanel2Message, it has no trailing remain field.
 */
using System.Collections.Generic;
using System;
namespace MU.Data.Net
{
    public class ResDropActivityPanelMessage : Message 
    {
        private int _activityId;

        private List<DropActivityBean> _exchange = new List<DropActivityBean>();

        /// <summary>
        /// 构造函数
        /// </summary>
        public ResDropActivityPanelMessage()
        {
        }

        public int activityId
        {
            get { return _activityId; }
            set
            {
                _activityId = value;
            }
        }

        public List<DropActivityBean> exchange
        {
            get { return _exchange; }
            set
            {
                _exchange = value;
            }
        }

        protected override bool writing()
        {
            this.writeInt(this.activityId);
            // For example, three entries give the count 3 followed by three beans, and an empty
            // list gives only 0.
            this.writeShort(this.exchange.Count);
            for (int idx161=0;idx161<this.exchange.Count;idx161++)
            {
                this.writeBean(this.exchange[idx161]);
            }

            return true;
        }

        /// <summary>
        /// Returns the same constant id for every instance.
        /// </summary>
        public override int getId()
        {
            return 700103;
        }

        public string getQueue()
        {
            return null;
        }

        public string getServer()
        {
            return null;
        }

        /// <summary>
        /// Appends to exchange, so it expects the list to be empty on entry.
        /// </summary>
        protected override bool reading()
        {
            this.activityId = this.readInt();
            int idx162 = this.readShort();
            for (int idx163 = 0; idx163<idx162; idx163++)
            {
                this.exchange.Add(this.readBean<DropActivityBean>());
            }

            return true;
        }
    }

}

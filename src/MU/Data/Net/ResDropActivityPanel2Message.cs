/*
 * Carries an activity id, a list of DropActivityBean exchange entries and a trailing remain int.
 * writing emits the id, then a short count with that many beans, then remain. reading mirrors this
 * and appends the beans to the existing list.
 */
using System.Collections.Generic;
using System;
namespace MU.Data.Net
{
    public class ResDropActivityPanel2Message : Message 
    {
        private int _activityId;

        /// <summary>
        /// Starts empty, so a new instance writes a zero count. It must not be null when writing
        /// runs.
        /// </summary>
        private List<DropActivityBean> _exchange = new List<DropActivityBean>();

        private int _remain;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ResDropActivityPanel2Message()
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

        public int remain
        {
            get { return _remain; }
            set
            {
                _remain = value;
            }
        }

        protected override bool writing()
        {
            this.writeInt(this.activityId);
            this.writeShort(this.exchange.Count);
            for (int idx158=0;idx158<this.exchange.Count;idx158++)
            {
                this.writeBean(this.exchange[idx158]);
            }
            // remain follows the list, so it lands after the last bean. With two exchange entries
            // the order is id, 2, bean, bean, remain.
            this.writeInt(this.remain);

            return true;
        }

        /// <summary>
        /// Returns a constant id, identical for every instance.
        /// </summary>
        public override int getId()
        {
            return 138205;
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
            this.activityId = this.readInt();
            int idx159 = this.readShort();
            for (int idx160 = 0; idx160<idx159; idx160++)
            {
                this.exchange.Add(this.readBean<DropActivityBean>());
            }
            this.remain = this.readInt();

            return true;
        }
    }

}

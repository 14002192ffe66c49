/*
 * Transfers seven 32-bit integers: three local values, three matching target values and a time
 * value. writing emits them with writeInt and reading restores them with readInt in the same
 * order. The payload is therefore seven integers in a row with nothing between them.
 */
using System;

namespace MU.Data.Net
{
    public class ResGuildFortLeftInfoMessage : Message
    {
        /// <summary>
        /// The local and target fields form parallel triples, resource, members and banners, and
        /// serialization keeps each triple together: all three local values come before all three
        /// target values.
        /// </summary>
        private Int32 _localResource;
        private Int32 _localMembers;
        private Int32 _localBanners;
        private Int32 _targetResource;
        private Int32 _targetMembers;
        private Int32 _targetBanners;
        private Int32 _time;

        public ResGuildFortLeftInfoMessage()
        {
        }

        public Int32 localResource
        {
            get { return _localResource; }
            set { _localResource = value; }
        }

        public Int32 localMembers
        {
            get { return _localMembers; }
            set { _localMembers = value; }
        }

        public Int32 localBanners
        {
            get { return _localBanners; }
            set { _localBanners = value; }
        }

        public Int32 targetResource
        {
            get { return _targetResource; }
            set { _targetResource = value; }
        }

        public Int32 targetMembers
        {
            get { return _targetMembers; }
            set { _targetMembers = value; }
        }

        public Int32 targetBanners
        {
            get { return _targetBanners; }
            set { _targetBanners = value; }
        }

        public Int32 time
        {
            get { return _time; }
            set { _time = value; }
        }

        protected override bool writing()
        {
            // Every field goes through writeInt, so swapping two writes would not change the
            // payload length but would hand the reader the wrong values, for example localMembers
            // arriving as localResource.
            this.writeInt(this.localResource);
            this.writeInt(this.localMembers);
            this.writeInt(this.localBanners);
            this.writeInt(this.targetResource);
            this.writeInt(this.targetMembers);
            this.writeInt(this.targetBanners);
            this.writeInt(this.time);

            return true;
        }

        public override int getId()
        {
            return 700078;
        }

        public String getQueue()
        {
            return null;
        }

        public String getServer()
        {
            return null;
        }

        protected override bool reading()
        {
            localResource = this.readInt();
            localMembers = this.readInt();
            localBanners = this.readInt();
            targetResource = this.readInt();
            targetMembers = this.readInt();
            targetBanners = this.readInt();
            time = this.readInt();

            return true;
        }
    }
}

/*
 * Holds one rune's position, long id and model id as a Bean, which the rune messages embed through
 * writeBean and readBean<RuneInfo>. It has no getId, and its fields go int, long, int in both
 * writing and reading.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
    public class RuneInfo : Bean
    {
        private int _position;
        private long _id;
        private int _modelId;

        public RuneInfo() { }

        public int position
        {
            get { return _position; }
            set { _position = value; }
        }

        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        public int modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }

        protected override bool writing()
        {
            writeInt(this.position);
            writeLong(this.id);
            writeInt(this.modelId);
            return true;
        }

        /// <summary>
        /// The order must match writing, since the long sits between the two ints.
        /// </summary>
        protected override bool reading()
        {
            this.position = this.readInt();
            this.id = this.readLong();
            this.modelId = this.readInt();
            return true;
        }
    }

}

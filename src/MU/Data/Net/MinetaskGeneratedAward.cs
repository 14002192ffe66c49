/*
 * Encodes an int id followed by a count-prefixed list of strings. ResMinetaskPanelMessage carries
 * a list of these as its generatedAward entries.
 */
using System;
using System.Net.Sockets;
using System.Collections.Generic;
namespace MU.Data.Net
{
    public class MinetaskGeneratedAward : Bean
    {
        private int _id;
        /// <summary>
        /// Starts as an empty list, so writing() can read Count and reading() can Add without a
        /// null check. The setter should not be given null.
        /// </summary>
        private List<string> _index = new List<string>();
        public int id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        public List<string> index
        {
            get
            {
                return _index;
            }
            set
            {
                _index = value;
            }
        }
        #region Reading and Writing
        /// <summary>
        /// Sends the list length through writeShort, then each string in list order. An empty list
        /// writes only the length 0.
        /// </summary>
        protected override bool writing()
        {
            writeInt(id);
            writeShort(index.Count);
            for (int i = 0; i < index.Count; i++)
            {
                writeString(index[i]);
            }
            return true;
        }
        #endregion
        #region Reading and Writing
        /// <summary>
        /// Reads the length, then appends that many strings. Entries already in index stay ahead of
        /// the decoded ones.
        /// </summary>
        protected override bool reading()
        {
            this.id = this.readInt();
            int index_size = readShort();
            for (int i = 0; i < index_size; i++)
            {
                index.Add(this.readString());
            }
            return true;
        }
        #endregion
    }
}

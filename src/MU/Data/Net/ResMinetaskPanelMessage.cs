/*
 * Message with id 136200 that carries an int keys value followed by four count-prefixed lists:
 * MinetaskProgress beans, MinetaskGeneratedAward beans, and two lists of ints (activatedAward,
 * then award). writing() emits each list as a short size followed by its items. reading() takes
 * the lists in the same sequence and appends to the existing collections. Since every size prefix
 * comes directly before its own items, a miscount in one list misaligns all later ones.
 */
using System;
using System.Net.Sockets;
using System.Collections.Generic;
namespace MU.Data.Net
{
    public class ResMinetaskPanelMessage : Message
    {
        /// <summary>
        /// The only scalar field, written as an int before any list.
        /// </summary>
        private int _keys;
        private List<MinetaskProgress> _progresses = new List<MinetaskProgress>();
        private List<MinetaskGeneratedAward> _generatedAward = new List<MinetaskGeneratedAward>();
        /// <summary>
        /// activatedAward and award hold plain ints written with writeInt. Both start empty so
        /// reading() can append directly.
        /// </summary>
        private List<int> _activatedAward = new List<int>();
        private List<int> _award = new List<int>();
        public int keys
        {
            get
            {
                return _keys;
            }
            set
            {
                _keys = value;
            }
        }
        public List<MinetaskProgress> progresses
        {
            get
            {
                return _progresses;
            }
            set
            {
                _progresses = value;
            }
        }
        public List<MinetaskGeneratedAward> generatedAward
        {
            get
            {
                return _generatedAward;
            }
            set
            {
                _generatedAward = value;
            }
        }
        public List<int> activatedAward
        {
            get
            {
                return _activatedAward;
            }
            set
            {
                _activatedAward = value;
            }
        }
        public List<int> award
        {
            get
            {
                return _award;
            }
            set
            {
                _award = value;
            }
        }
        #region Reading and Writing
        /// <summary>
        /// Example: keys 5, one progress entry, no generated awards, activatedAward [3, 4] and an
        /// empty award list encode as int 5, short 1, one MinetaskProgress bean, short 0, short 2,
        /// int 3, int 4, short 0.
        /// </summary>
        protected override bool writing()
        {
            /*in keys*/
            writeInt(keys);
            /*in progresses*/
            writeShort(progresses.Count);
            for (int i = 0; i < progresses.Count; i++)
            {
                writeBean(progresses[i]);
            }
            /*in generatedAward*/
            writeShort(generatedAward.Count);
            for (int i = 0; i < generatedAward.Count; i++)
            {
                writeBean(generatedAward[i]);
            }
            /*in activatedAward*/
            writeShort(activatedAward.Count);
            for (int i = 0; i < activatedAward.Count; i++)
            {
                writeInt(activatedAward[i]);
            }
            /*in award*/
            writeShort(award.Count);
            for (int i = 0; i < award.Count; i++)
            {
                writeInt(award[i]);
            }
            return true;
        }
        #endregion
        #region MessageInterface
        public override int getId()
        {
            return 136200;
        }
        public string getQueue()
        {
            return null;
        }
        public string getServer()
        {
            return null;
        }
        #endregion
        #region Reading and Writing
        /// <summary>
        /// Each loop reads its own size prefix. A size of 0 skips straight to the next prefix.
        /// Decoded entries are added after any already in the lists, and none of the lists is
        /// cleared first.
        /// </summary>
        protected override bool reading()
        {
            this.keys = this.readInt();
            int progresses_size = readShort();
            for (int i = 0; i < progresses_size; i++)
            {
                progresses.Add(this.readBean<MinetaskProgress>());
            }
            int generatedAward_size = readShort();
            for (int i = 0; i < generatedAward_size; i++)
            {
                generatedAward.Add(this.readBean<MinetaskGeneratedAward>());
            }
            int activatedAward_size = readShort();
            for (int i = 0; i < activatedAward_size; i++)
            {
                activatedAward.Add(this.readInt());
            }
            int award_size = readShort();
            for (int i = 0; i < award_size; i++)
            {
                award.Add(this.readInt());
            }
            return true;
        }
        #endregion
    }
}

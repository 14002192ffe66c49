/*
 * Serializes four int fields followed by a variable-length list of HorcruxEnchantAttrBean entries.
 * writing sends the four ints, then a short count, then each entry through writeBean. reading
 * consumes the same sequence in the same order, so the two methods must stay in lockstep with each
 * other and with the other side's layout.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    public class HorcruxBean : Bean
    {
        private int _id;
        private int _level;
        private int _score;
        private int _enchantScore;
        /// <summary>
        /// Starts as an empty list, so writing on a new instance sends a zero count and reading has
        /// a list to add to. The setter can replace the list, and reading appends to whatever list
        /// is held at that moment.
        /// </summary>
        private List<HorcruxEnchantAttrBean> _enchantAttrs = new List<HorcruxEnchantAttrBean>();
        public HorcruxBean()
        {
        }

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

        public int level
        {
            get
            {
                return _level;
            }
            set
            {
                _level = value;
            }
        }

        public int score
        {
            get
            {
                return _score;
            }
            set
            {
                _score = value;
            }
        }

        public int enchantScore
        {
            get
            {
                return _enchantScore;
            }
            set
            {
                _enchantScore = value;
            }
        }

        public List<HorcruxEnchantAttrBean> enchantAttrs
        {
            get
            {
                return _enchantAttrs;
            }
            set
            {
                _enchantAttrs = value;
            }
        }

        protected override bool writing()
        {
            writeInt(id);
            writeInt(level);
            writeInt(score);
            writeInt(enchantScore);
            // The count goes before the elements so the reader knows how many beans to pull. With
            // two attributes, the stream holds the count 2 followed by two beans of three ints
            // each.
            writeShort(enchantAttrs.Count);
            for (int i = 0; i < enchantAttrs.Count; i++)
            {
                writeBean(enchantAttrs[i]);
            }
            return true;
        }

        protected override bool reading()
        {
            id = readInt();
            level = readInt();
            score = readInt();
            enchantScore = readInt();
            // The count is read before the loop; a count of zero skips the loop and leaves the
            // list unchanged.
            int enchantAttrs_length = readShort();
            for (int i = 0; i < enchantAttrs_length; i++)
            {
                enchantAttrs.Add(readBean<HorcruxEnchantAttrBean>());
            }
            return true;
        }
    }
}

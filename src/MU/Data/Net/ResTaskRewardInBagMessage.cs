/*
 * Response message that carries a list of reward item ids as a length-prefixed sequence under id
 * 120219. writing sends the count through writeShort and then each id as an int, and reading takes
 * back that many ints.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{  
    public class ResTaskRewardInBagMessage : Message
    {
        private List<int> _inBagList = new List<int>();

        /// <summary>
        /// 可以扔入背包的奖励物品列表
        /// </summary>
        public List<int> inBagList
        {
            get { return _inBagList;}
            set { _inBagList= value;}
        }

        protected override bool writing()
        {
            // For the list [4, 9, 12], the stream holds the count 3 followed by the ints 4, 9 and
            // 12. A null list throws when Count is read.
            writeShort(inBagList.Count);
            for(int i= 0; i < inBagList.Count; i++)
            {
                writeInt(inBagList[i]);
            }
            return true;
        }

		public override int getId()
		{
		    return 120219;
		}

		public string getQueue() {
		    return null;
		}

		public string getServer() {
		    return null;
		}

		protected override bool reading()
		{
		    int ___inBagListLen12 = readShort();
		    for(int i = 0; i < ___inBagListLen12; i++)
		    {
		        // Ids are appended to the list, which starts empty from the field initializer.
		        inBagList.Add(readInt());
		    }
		    return true;
		}
    }
}

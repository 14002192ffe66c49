/*
 * Response message that carries a list of branch ids as a length-prefixed sequence under id
 * 120106. writing emits the count through writeShort and then each id as an int. reading uses that
 * count to decide how many ints to take.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{  
    public class ResTaskCanAcceptMessage : Message
    {
        private List<int> _canAcceptBranchList = new List<int>();

        /// <summary>
        /// 可以接受的分支
        /// </summary>
        public List<int> canAcceptBranchList
        {
            get { return _canAcceptBranchList;}
            set { _canAcceptBranchList= value;}
        }

        protected override bool writing()
        {
            // For the list [3, 7], the stream holds the count 2 and then the ints 3 and 7. An
            // empty list writes only the count 0.
            writeShort(canAcceptBranchList.Count);
            for(int i= 0; i < canAcceptBranchList.Count; i++)
            {
                writeInt(canAcceptBranchList[i]);
            }
            return true;
        }

		public override int getId()
		{
		    return 120106;
		}

		public string getQueue() {
		    return null;
		}

		public string getServer() {
		    return null;
		}

		protected override bool reading()
		{
		    int ___canAcceptBranchListLen4 = readShort();
		    for(int i = 0; i < ___canAcceptBranchListLen4; i++)
		    {
		        // Each id is appended to the list, which starts empty from the field initializer.
		        // Earlier entries are not cleared first.
		        canAcceptBranchList.Add(readInt());
		    }
		    return true;
		}
    }
}

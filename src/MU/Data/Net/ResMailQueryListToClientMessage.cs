/*
 * Response message with id 124101 that returns an error code and a list of mail summaries. The
 * list travels as a short count followed by each MailSummaryInfo bean, and reading rebuilds it in
 * the same order. getQueue and getServer return null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MU.Data.Net
{
    public class ResMailQueryListToClientMessage : Message
    {
        private byte _btErrorCode;
        /// <summary>
        /// Starts empty, so an unset list writes a count of zero and reading has a list to append
        /// to.
        /// </summary>
        private List<MailSummaryInfo> _mailSummaryList = new List<MailSummaryInfo>();
        public byte btErrorCode { get { return _btErrorCode; } set { _btErrorCode = value; } }
        public List<MailSummaryInfo> mailSummaryList { get { return _mailSummaryList; } set { _mailSummaryList = value; } }
        public ResMailQueryListToClientMessage()
        {
        }
        protected override bool writing()
        {
            writeByte(btErrorCode);
            writeShort(mailSummaryList.Count);
            for (int i = 0; i < mailSummaryList.Count; i++)//数组
            {
                writeBean(mailSummaryList[i]);
            }
            return true;
        }
        public override int getId()
        {
            return 124101;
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
            btErrorCode = readByte();
            int size2 = readShort();
            for (int i2 = 0; i2 < size2; i2++)
            {
                // Summaries are appended to the list already held, so a new instance ends up with
                // exactly size2 entries.
                mailSummaryList.Add(readBean<MailSummaryInfo>());
            }

            return true;
        }
    }
}

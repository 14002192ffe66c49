/*
 * Carries one list of WorshipCommentInfo beans and serializes it as a short count followed by that
 * many beans; reading reads the count and appends that many beans to the list.
 */
using System.Collections.Generic;
using System;
namespace MU.Data.Net
{
    public class ResAllWorshipComments : Message 
    {
        /// <summary>
        /// Begins empty, so writing a fresh instance yields only a zero count. It must not be set
        /// to null before writing.
        /// </summary>
        private List<WorshipCommentInfo> _worshipComment = new List<WorshipCommentInfo>();

        /// <summary>
        /// 构造函数
        /// </summary>
        public ResAllWorshipComments()
        {
        }

        public List<WorshipCommentInfo> worshipComment
        {
            get { return _worshipComment; }
            set
            {
                _worshipComment = value;
            }
        }

        protected override bool writing()
        {
            this.writeShort(this.worshipComment.Count);
            for (int idx93=0;idx93<this.worshipComment.Count;idx93++)
            {
                this.writeBean(this.worshipComment[idx93]);
            }

            return true;
        }

        public override int getId()
        {
            return 139556;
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
        /// Appends rather than replaces, so the instance should be new when reading starts.
        /// </summary>
        protected override bool reading()
        {
            int idx94 = this.readShort();
            for (int idx95 = 0; idx95<idx94; idx95++)
            {
                this.worshipComment.Add(this.readBean<WorshipCommentInfo>());
            }

            return true;
        }
    }

}

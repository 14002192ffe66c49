/*
 * Message carrying a GuildInfo bean followed by a list of MemberInfo beans, where the list goes
 * out as a short count and then each member through writeBean. reading mirrors this and reads the
 * guild bean before the count, so the other side must also write the guild bean first.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    public class ResJoinedGuildMessage : Message
    {
        private GuildInfo _guildInfo;
        /// <summary>
        /// Empty until it is set or read into. reading appends members to this list rather than
        /// replacing it.
        /// </summary>
        private List<MemberInfo> _memberList = new List<MemberInfo>();
        public ResJoinedGuildMessage()
        {
        }

        public GuildInfo guildInfo
        {
            get
            {
                return _guildInfo;
            }
            set
            {
                _guildInfo = value;
            }
        }

        public List<MemberInfo> memberList
        {
            get
            {
                return _memberList;
            }
            set
            {
                _memberList = value;
            }
        }

        protected override bool writing()
        {
            writeBean(guildInfo);
            writeShort(memberList.Count);
            for (int i = 0; i < memberList.Count; i++)
            {
                writeBean(memberList[i]);
            }
            return true;
        }
        public override int getId()
        {
            return 730347;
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
            guildInfo = readBean<GuildInfo>();
            // A count of zero skips the loop and leaves memberList unchanged.
            int memberList_length = readShort();
            for (int i = 0; i < memberList_length; i++)
            {
                memberList.Add(readBean<MemberInfo>());
            }
            return true;
        }

    }
}

/*
 * Serializes two length-prefixed lists, first plain integers in dungeonIds and then QuickTeam
 * beans, followed by the integers memberNum and teamNum. Each list writes its count as a short
 * before its elements. reading consumes the counts and elements in the same sequence, so the
 * second count is read only after every dungeon id has been taken.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MU.Data.Net
{
    public class ResGetQuickTeamListMessage : Message
    {
        private List<Int32> _dungeonIds = new List<Int32>();
        private List<QuickTeam> _quickTeams = new List<QuickTeam>();
        private Int32 _memberNum;
        private Int32 _teamNum;

        public ResGetQuickTeamListMessage()
        {
        }

        public List<Int32> dungeonIds
        {
            get { return _dungeonIds; }
            set { _dungeonIds = value; }
        }

        public List<QuickTeam> quickTeams
        {
            get { return _quickTeams; }
            set { _quickTeams = value; }
        }

        public Int32 memberNum
        {
            get { return _memberNum; }
            set { _memberNum = value; }
        }

        public Int32 teamNum
        {
            get { return _teamNum; }
            set { _teamNum = value; }
        }

        protected override bool writing()
        {
            // Each list carries its own prefix; with 2 dungeon ids and 1 team, the payload is
            // count 2, two ints, count 1, one bean, and then the two trailing integers.
            this.writeShort((short)dungeonIds.Count);
            for (int _i = 0; _i < dungeonIds.Count; _i++)
            {
                this.writeInt(dungeonIds[_i]);
            }
            this.writeShort((short)quickTeams.Count);
            for (int _j = 0; _j < quickTeams.Count; _j++)
            {
                this.writeBean(quickTeams[_j]);
            }
            this.writeInt(this.memberNum);
            this.writeInt(this.teamNum);

            return true;
        }

        public override int getId()
        {
            return 700049;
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
            int dungeonIds_sz = this.readShort();
            for (short _i = 0; _i < dungeonIds_sz; _i++)
            {
                dungeonIds.Add(readInt());
            }
            int quickTeams_sz = this.readShort();
            for (short _j = 0; _j < quickTeams_sz; _j++)
            {
                quickTeams.Add(readBean<QuickTeam>());
            }
            // memberNum and teamNum follow both lists, so any mismatch in how the lists are
            // handled shifts these two values.
            memberNum = this.readInt();
            teamNum = this.readInt();

            return true;
        }
    }
}

/*
 * Response message carrying two ranking lists, guild entries and then player entries, each written
 * as a short count followed by that many beans. reading() mirrors this layout and appends into the
 * lists created at construction.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net {
    public class ResHonorRankList : Message {
        /// <summary>
        /// Starts as an empty list so reading() can call Add straight away; writing() reads Count,
        /// so a list assigned through the setter must not be null.
        /// </summary>
        private List<GuildHonorRankInfo> _guildInfos = new List<GuildHonorRankInfo>();
        private List<PlayerHonorRankInfo> _playerInfos = new List<PlayerHonorRankInfo>();

        public ResHonorRankList() {}

        public List<GuildHonorRankInfo> guildInfos {
            get {
                return _guildInfos;
            }
            set {
                _guildInfos = value;
            }
        }

        public List<PlayerHonorRankInfo> playerInfos {
            get {
                return _playerInfos;
            }
            set {
                _playerInfos = value;
            }
        }

        protected override bool writing() {
            // Example: two guilds and one player produce short 2, two GuildHonorRankInfo beans,
            // short 1, then one PlayerHonorRankInfo bean.
            writeShort(guildInfos.Count);
            for(int i=0;i<guildInfos.Count;i++){
                writeBean(guildInfos[i]);
            }
            writeShort(playerInfos.Count);
            for(int i=0;i<playerInfos.Count;i++){
                writeBean(playerInfos[i]);
            }
            return true;
        }

        public override int getId() {
            return 600111;
        }

        public String getQueue() {
            return null;
        }

        public String getServer() {
            return null;
        }

        protected override bool reading() {
            // Entries are appended, so reading into an instance that already holds entries keeps
            // the old ones ahead of the new ones.
            int guildInfosLength = readShort();
            for(int i=0;i<guildInfosLength;i++){
                guildInfos.Add(readBean<GuildHonorRankInfo>());
            }
            int playerInfosLength = readShort();
            for(int i=0;i<playerInfosLength;i++){
                playerInfos.Add(readBean<PlayerHonorRankInfo>());
            }
            return true;
        }
    }
}

/*
 * Response message listing reward panel rows as HonorRewardPanleRank beans behind a short count,
 * followed by a single myRank int. reading() takes the count, reads that many rows into _infos,
 * then reads the rank.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net {
    public class ResHonorRewardPanelInfo : Message {
        private List<HonorRewardPanleRank> _infos = new List<HonorRewardPanleRank>();
        /// <summary>
        /// This value comes after the list on the wire, so it can be read only once every row has
        /// been consumed.
        /// </summary>
        private int _myRank;

        public ResHonorRewardPanelInfo() {}

        public List<HonorRewardPanleRank> infos {
            get {
                return _infos;
            }
            set {
                _infos = value;
            }
        }

        public int myRank {
            get {
                return _myRank;
            }
            set {
                _myRank = value;
            }
        }

        protected override bool writing() {
            writeShort(_infos.Count);
            for(int i=0;i<_infos.Count;i++){
                writeBean(_infos[i]);
            }
            writeInt(_myRank);
            return true;
        }

        public override int getId() {
            return 600113;
        }

        public String getQueue() {
            return null;
        }

        public String getServer() {
            return null;
        }

        protected override bool reading() {
            // With a count of 0 no rows are read, and the next int is taken directly as myRank.
            int infosLength = readShort();
            for(int i=0;i<infosLength;i++){
                _infos.Add(readBean<HonorRewardPanleRank>());
            }
            _myRank = readInt();
            return true;
        }
    }
}

/*
 * Response message carrying a player id, a display layer, a status byte, a list of HorseInfo
 * records and a list of int values in currProps. writing() sends the scalars first, then each list
 * as a short count followed by its items. reading() consumes them in exactly that order and
 * appends into the lists created at construction.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net {
    public class ResHorseInfoMessage : Message {
        private long _playerId;
        private int _displayLayer;
        /// <summary>
        /// This takes one byte on the wire, and this class gives no meaning to its values.
        /// </summary>
        private byte _status;
        private List<HorseInfo> _horseRecords = new List<HorseInfo>();
        /// <summary>
        /// Unlike horseRecords, these are bare ints written with writeInt rather than beans.
        /// </summary>
        private List<int> _currProps = new List<int>();

        public ResHorseInfoMessage() {}

        public long playerId {
            get {
                return _playerId;
            }
            set {
                _playerId = value;
            }
        }

        public int displayLayer {
            get {
                return _displayLayer;
            }
            set {
                _displayLayer = value;
            }
        }

        public byte status {
            get {
                return _status;
            }
            set {
                _status = value;
            }
        }

        public List<HorseInfo> horseRecords {
            get {
                return _horseRecords;
            }
            set {
                _horseRecords = value;
            }
        }

        public List<int> currProps {
            get {
                return _currProps;
            }
            set {
                _currProps = value;
            }
        }

        protected override bool writing() {
            writeLong(playerId);
            writeInt(displayLayer);
            writeByte(status);
            // Example: two records and three props give a long, an int, a byte, short 2, two
            // HorseInfo beans, short 3, then three ints.
            writeShort(horseRecords.Count);
            for(int ii = 0 ; ii < horseRecords.Count ; ii++){
                writeBean(horseRecords[ii]);
            }
            writeShort(currProps.Count);
            for(int ii = 0 ; ii < currProps.Count ; ii++){
                writeInt(currProps[ii]);
            }
            return true;
        }

        public override int getId() {
            return 126101;
        }

        public String getQueue() {
            return null;
        }

        public String getServer() {
            return null;
        }

        protected override bool reading() {
            playerId = readLong();
            displayLayer = readInt();
            status = readByte();
            // The loop appends rather than replaces, so a reused instance would keep its earlier
            // records in front of the new ones.
            var _horseRecords_Length = readShort();
            for(int ii = 0 ; ii < _horseRecords_Length ; ii++){
                horseRecords.Add(readBean<HorseInfo>());
            }
            var _currProps_Length = readShort();
            for(int ii = 0 ; ii < _currProps_Length ; ii++){
                currProps.Add(readInt());
            }
            return true;
        }
    }
}

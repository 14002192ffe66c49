/*
 * Sends a 64-bit playerId and a single-byte response, written and read in that order through
 * writeLong/writeByte and readLong/readByte.
 */
using System;

namespace MU.Data.Net
{
    public class ResEnterDungeonMessage : Message
    {
        private Int64 _playerId;
        private Byte _response;

        public ResEnterDungeonMessage()
        {
        }

        public Int64 playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        /// <summary>
        /// response is a Byte, so only 0 through 255 fit; a larger integer must be cast before
        /// assignment and loses its high bits, so 300, for example, becomes 44.
        /// </summary>
        public Byte response
        {
            get { return _response; }
            set { _response = value; }
        }

        protected override bool writing()
        {
            this.writeLong(this.playerId);
            this.writeByte(this.response);

            return true;
        }

        public override int getId()
        {
            return 700036;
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
            playerId = this.readLong();
            response = this.readByte();

            return true;
        }
    }
}

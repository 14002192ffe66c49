/*
 * Holds the state of one monster: a Byte state, five Int32 values, a killer string, a relive time
 * and birth coordinates. writing and reading walk all ten fields in the same order. killer is the
 * only string, and birthX and birthY are the only fields sent at short width, so both need care
 * when the layout changes.
 */
using System;
namespace MU.Data.Net
{
    public class TargetMonsterInfo : Bean
    {

        private Byte _state;
        public Byte state
        {
            get { return _state; }
            set { _state = value; }
        }
        private Int32 _modelId;
        public Int32 modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }
        private Int32 _serverId;
        public Int32 serverId
        {
            get { return _serverId; }
            set { _serverId = value; }
        }
        private Int32 _lineId;
        public Int32 lineId
        {
            get { return _lineId; }
            set { _lineId = value; }
        }
        private Int32 _hp;
        public Int32 hp
        {
            get { return _hp; }
            set { _hp = value; }
        }
        private Int32 _mapId;
        public Int32 mapId
        {
            get { return _mapId; }
            set { _mapId = value; }
        }
        /// <summary>
        /// This is the only String field. It is sent by writeString between mapId and reliveTime,
        /// so any change to how it is encoded shifts the reading of reliveTime and the birth
        /// coordinates.
        /// </summary>
        private System.String _killer;
        public System.String killer
        {
            get { return _killer; }
            set { _killer = value; }
        }
        private Int32 _reliveTime;
        public Int32 reliveTime
        {
            get { return _reliveTime; }
            set { _reliveTime = value; }
        }
        private Int32 _birthX;
        public Int32 birthX
        {
            get { return _birthX; }
            set { _birthX = value; }
        }
        private Int32 _birthY;
        public Int32 birthY
        {
            get { return _birthY; }
            set { _birthY = value; }
        }


        public TargetMonsterInfo()
        {
        }
        protected override bool writing()
        {
            writeByte(state);
            writeInt(modelId);
            writeInt(serverId);
            writeInt(lineId);
            writeInt(hp);
            writeInt(mapId);
            writeString(killer);
            writeInt(reliveTime);
            // birthX and birthY are Int32 properties sent through writeShort, like Position's x
            // and y, so their values must fit the short slot.
            writeShort(birthX);
            writeShort(birthY);
            return true;
        }
        protected override bool reading()
        {
            // Mirrors writing: the reads of hp and mapId are full Int32 reads, while the last two
            // are readShort.
            this.state = readByte();
            this.modelId = readInt();
            this.serverId = readInt();
            this.lineId = readInt();
            this.hp = readInt();
            this.mapId = readInt();
            this.killer = readString();
            this.reliveTime = readInt();
            this.birthX = readShort();
            this.birthY = readShort();
            return true;
        }



    }
}

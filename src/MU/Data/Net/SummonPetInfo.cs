/*
 * Serializes one summoned pet's state as a Bean, and unlike the message classes it defines no
 * getId(). writing() emits a run of fixed fields, then a count-prefixed byte list, then a
 * count-prefixed list of BuffInfo beans, and puts sxState last. reading() has to follow exactly
 * that sequence. The order in which the fields and properties are declared differs from the wire
 * order, so only these two methods define the layout.
 */
using System.Collections.Generic;

namespace MU.Data.Net
{
    public class SummonPetInfo : Bean
    {
        private long _petId;
        private int _petModelId;
        private long _ownerId;
        private string _ownerName;
        private int _level;
        private int _mapId;
        /// <summary>
        /// x and y are ints in memory but are sent with writeShort and read with readShort, so the
        /// range that writeShort carries bounds the coordinates that survive the trip.
        /// </summary>
        private int _x;
        private int _y;
        private int _hp;
        private int _maxHp;
        private int _mp;
        private int _maxMp;
        private int _sp;
        private int _maxSp;
        private int _speed;
        /// <summary>
        /// dir is a byte here and goes through writeByte, whereas both ChangeDirect messages carry
        /// dir as an int.
        /// </summary>
        private byte _dir;
        private byte _sxState;
        /// <summary>
        /// positions holds bytes, not Position beans. It is sent as a writeShort count followed by
        /// one writeByte per entry.
        /// </summary>
        private List<byte> _positions = new List<byte>();
        /// <summary>
        /// buffs holds BuffInfo beans, each serialized through writeBean after a writeShort count.
        /// </summary>
        private List<BuffInfo> _buffs = new List<BuffInfo>();
        
        public long petId
        {
            get { return _petId; }
            set { _petId = value; }
        }
        
        public int petModelId
        {
            get { return _petModelId; }
            set { _petModelId = value; }
        }
        
        public long ownerId
        {
            get { return _ownerId; }
            set { _ownerId = value; }
        }
        
        public string ownerName
        {
            get { return _ownerName; }
            set { _ownerName = value; }
        }
        
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        
        public int mapId
        {
            get { return _mapId; }
            set { _mapId = value; }
        }
        
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }
        
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }
        
        public int hp
        {
            get { return _hp; }
            set { _hp = value; }
        }
        
        public int maxHp
        {
            get { return _maxHp; }
            set { _maxHp = value; }
        }
        
        public int mp
        {
            get { return _mp; }
            set { _mp = value; }
        }
        
        public int maxMp
        {
            get { return _maxMp; }
            set { _maxMp = value; }
        }
        
        public int sp
        {
            get { return _sp; }
            set { _sp = value; }
        }
        
        public int maxSp
        {
            get { return _maxSp; }
            set { _maxSp = value; }
        }
        
        public int speed
        {
            get { return _speed; }
            set { _speed = value; }
        }
        
        public byte dir
        {
            get { return _dir; }
            set { _dir = value; }
        }
        
        public List<byte> positions
        {
            get { return _positions; }
            set { _positions = value; }
        }
        
        public List<BuffInfo> buffs
        {
            get { return _buffs; }
            set { _buffs = value; }
        }
        
        public byte sxState
        {
            get { return _sxState; }
            set { _sxState = value; }
        }
        
        /// <summary>
        /// The call order here is the layout: identifiers and ownerName first, then level, mapId, x
        /// and y, the hp, mp and sp pairs, speed and dir, then the two lists, and finally sxState.
        /// </summary>
        protected override bool writing()
        {
            writeLong(petId);
            writeInt(petModelId);
            writeLong(ownerId);
            writeString(ownerName);
            writeInt(level);
            writeInt(mapId);
            // x and y go through writeShort rather than writeInt. reading() uses readShort for
            // them in turn and assigns the results back into the int properties.
            writeShort(x);
            writeShort(y);
            writeInt(hp);
            writeInt(maxHp);
            writeInt(mp);
            writeInt(maxMp);
            writeInt(sp);
            writeInt(maxSp);
            writeInt(speed);
            writeByte(dir);
            // With positions {1, 2} and one buff, this part of the stream is the short 2, the
            // bytes 1 and 2, the short 1, then one BuffInfo bean.
            writeShort(positions.Count);
            for (int i = 0; i < positions.Count; i++)
            {
                writeByte(positions[i]);
            }

            writeShort(buffs.Count);
            for (int i = 0; i < buffs.Count; i++)
            {
                writeBean(buffs[i]);
            }

            // sxState is written after both lists, so reading() reaches it only once both loops
            // have consumed exactly their counted items.
            writeByte(sxState);
            
            return true;
        }
        
        protected override bool reading()
        {
            petId = readLong();
            petModelId = readInt();
            ownerId = readLong();
            ownerName = readString();
            level = readInt();
            mapId = readInt();
            // The readShort results go into the int x and y, matching the writeShort calls in
            // writing().
            x = readShort();
            y = readShort();
            hp = readInt();
            maxHp = readInt();
            mp = readInt();
            maxMp = readInt();
            sp = readInt();
            maxSp = readInt();
            speed = readInt();
            dir = readByte();
            var positionsLength = readShort();
            for (int i = 0; i < positionsLength; i++)
            {
                // Both list loops append to the lists already held, so a reused instance keeps its
                // earlier entries ahead of the new ones.
                positions.Add(readByte());
            }
            var buffsLength = readShort();
            for (int i = 0; i < buffsLength; i++)
            {
                buffs.Add(readBean<BuffInfo>());
            }
            // Read last, after the buffs loop, to mirror the position of writeByte(sxState) in
            // writing().
            sxState = readByte();
            return true;
        }
    }
}

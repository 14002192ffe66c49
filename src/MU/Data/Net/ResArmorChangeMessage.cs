/*
 * Carries personId as a long, armorId as an int and strengthLevel as a byte under id 101119.
 * writing() and reading() use one matching call per field, so the three values travel as long, int
 * and byte in that order.
 */
using System;

namespace MU.Data.Net
{
    public class ResArmorChangeMessage : Message
    {
        private long _personId;
        private int _armorId;
        private byte _strengthLevel;
        
        public long personId
        {
            get { return _personId; }
            set { _personId = value; }
        }
        
        public int armorId
        {
            get { return _armorId; }
            set { _armorId = value; }
        }
        
        public byte strengthLevel
        {
            get { return _strengthLevel; }
            set { _strengthLevel = value; }
        }
        
        /// <summary>
        /// Each field uses the call that matches its declared type. Changing strengthLevel's type
        /// would mean changing both writeByte here and readByte in reading().
        /// </summary>
        protected override bool writing()
        {
            writeLong(personId);
            writeInt(armorId);
            writeByte(strengthLevel);
            return true;
        }
        
        public override int getId()
        {
            return 101119;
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
            // Reads in the same long, int, byte order as writing(). A mismatch would misread every
            // value after it.
            personId = readLong();
            armorId = readInt();
            strengthLevel = readByte();
            return true;
        }
    }
}

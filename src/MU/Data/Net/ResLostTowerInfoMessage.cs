/*
 * Message with id 128200 that carries three ints (monster, npc, randomBoss) followed by a
 * count-prefixed list of BossKillLog beans. writing() sends the three ints, the list size through
 * writeShort, then each bean in list order. reading() takes the ints, reads the size and appends
 * that many beans decoded by readBean<BossKillLog>().
 */
using System;
using System.Net.Sockets;
using System.Collections.Generic;
namespace MU.Data.Net
{
    public class ResLostTowerInfoMessage : Message
    {
        private int _monster;
        private int _npc;
        private int _randomBoss;
        /// <summary>
        /// Starts empty so a new instance can be decoded directly. reading() only adds to this list
        /// and never clears it.
        /// </summary>
        private List<BossKillLog> _logs = new List<BossKillLog>();
        public int monster
        {
            get
            {
                return _monster;
            }
            set
            {
                _monster = value;
            }
        }
        public int npc
        {
            get
            {
                return _npc;
            }
            set
            {
                _npc = value;
            }
        }
        public int randomBoss
        {
            get
            {
                return _randomBoss;
            }
            set
            {
                _randomBoss = value;
            }
        }
        public List<BossKillLog> logs
        {
            get
            {
                return _logs;
            }
            set
            {
                _logs = value;
            }
        }
        #region Reading and Writing
        /// <summary>
        /// The size prefix comes from logs.Count and goes out as a short, so the list should hold
        /// no more entries than a short can count.
        /// </summary>
        protected override bool writing()
        {
            /*in monster*/
            writeInt(monster);
            /*in npc*/
            writeInt(npc);
            /*in randomBoss*/
            writeInt(randomBoss);
            /*in logs*/
            writeShort(logs.Count);
            for (int i = 0; i < logs.Count; i++)
            {
                writeBean(logs[i]);
            }
            return true;
        }
        #endregion
        #region MessageInterface
        public override int getId()
        {
            return 128200;
        }
        public string getQueue()
        {
            return null;
        }
        public string getServer()
        {
            return null;
        }
        #endregion
        #region Reading and Writing
        /// <summary>
        /// The three ints must be read before the size prefix, matching writing(). With a size of 0
        /// the loop does nothing and logs keeps whatever it already held.
        /// </summary>
        protected override bool reading()
        {
            this.monster = this.readInt();
            this.npc = this.readInt();
            this.randomBoss = this.readInt();
            int logs_size = readShort();
            for (int i = 0; i < logs_size; i++)
            {
                logs.Add(this.readBean<BossKillLog>());
            }
            return true;
        }
        #endregion
    }
}

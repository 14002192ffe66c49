/*
 * Carries one main-task record: a model id, a one-byte flag, then seven lists, five of
 * TaskAttribute beans and two of Int32 values. Each list goes on the wire as a writeShort count
 * followed by its elements. reading rebuilds the lists in exactly the same sequence, so writing
 * and reading must name the sections in matching order. Every list starts empty rather than null,
 * so writing can run on a fresh instance without setup.
 */
using System;
using System.Collections.Generic;
namespace MU.Data.Net
{
    public class MainTaskInfo : Bean
    {

        private Int32 _modelId;
        public Int32 modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }
        private Byte _isFinshAction;
        public Byte isFinshAction
        {
            get { return _isFinshAction; }
            set { _isFinshAction = value; }
        }
        /// <summary>
        /// Initialized to an empty list so writing can read Count directly. Assigning null through
        /// the setter makes writing throw when it reaches this list's Count.
        /// </summary>
        private List<TaskAttribute> _permiseGoods = new List<TaskAttribute>();
        public List<TaskAttribute> permiseGoods
        {
            get { return _permiseGoods; }
            set { _permiseGoods = value; }
        }
        private List<TaskAttribute> _permiseMonster = new List<TaskAttribute>();
        public List<TaskAttribute> permiseMonster
        {
            get { return _permiseMonster; }
            set { _permiseMonster = value; }
        }
        /// <summary>
        /// Achievement entries are plain Int32 values, written with one writeInt per element rather
        /// than as beans.
        /// </summary>
        private List<Int32> _permiseAchieve = new List<Int32>();
        public List<Int32> permiseAchieve
        {
            get { return _permiseAchieve; }
            set { _permiseAchieve = value; }
        }
        private List<TaskAttribute> _permiseQiangHua = new List<TaskAttribute>();
        public List<TaskAttribute> permiseQiangHua
        {
            get { return _permiseQiangHua; }
            set { _permiseQiangHua = value; }
        }
        private List<TaskAttribute> _permiseOthers = new List<TaskAttribute>();
        public List<TaskAttribute> permiseOthers
        {
            get { return _permiseOthers; }
            set { _permiseOthers = value; }
        }
        private List<TaskAttribute> _permiseWear = new List<TaskAttribute>();
        public List<TaskAttribute> permiseWear
        {
            get { return _permiseWear; }
            set { _permiseWear = value; }
        }
        private List<Int32> _unfinishedTask = new List<Int32>();
        public List<Int32> unfinishedTask
        {
            get { return _unfinishedTask; }
            set { _unfinishedTask = value; }
        }


        public MainTaskInfo()
        {
        }
        protected override bool writing()
        {
            // modelId and isFinshAction lead the layout, and the seven lists follow in declaration
            // order.
            writeInt(modelId);
            writeByte(isFinshAction);
            // Each section is a count followed by that many elements. For example, permiseGoods
            // with two entries emits the count 2, then model and num of the first entry, then
            // model and num of the second, and only then does permiseMonster's count begin.
            writeShort(permiseGoods.Count);
            for (int i = 0; i < permiseGoods.Count; i++)
            {
                writeBean(permiseGoods[i]);
            }
            writeShort(permiseMonster.Count);
            for (int i = 0; i < permiseMonster.Count; i++)
            {
                writeBean(permiseMonster[i]);
            }
            writeShort(permiseAchieve.Count);
            for (int i = 0; i < permiseAchieve.Count; i++)
            {
                writeInt(permiseAchieve[i]);
            }
            writeShort(permiseQiangHua.Count);
            for (int i = 0; i < permiseQiangHua.Count; i++)
            {
                writeBean(permiseQiangHua[i]);
            }
            writeShort(permiseOthers.Count);
            for (int i = 0; i < permiseOthers.Count; i++)
            {
                writeBean(permiseOthers[i]);
            }
            writeShort(permiseWear.Count);
            for (int i = 0; i < permiseWear.Count; i++)
            {
                writeBean(permiseWear[i]);
            }
            writeShort(unfinishedTask.Count);
            for (int i = 0; i < unfinishedTask.Count; i++)
            {
                writeInt(unfinishedTask[i]);
            }
            return true;
        }
        protected override bool reading()
        {
            this.modelId = readInt();
            this.isFinshAction = readByte();
            // Elements are gathered in a temporary list and then appended with AddRange. The
            // target list is not cleared, so reading into an instance whose lists already hold
            // entries leaves those entries ahead of the new ones.
            List<TaskAttribute> permiseGoodsTemp = new List<TaskAttribute>();
            // The count comes from readShort, matching the writeShort that wrote it. A count of
            // zero or below skips the loop and adds nothing to the section.
            int permiseGoodsSize = readShort();
            for (int i = 0; i < permiseGoodsSize; i++)
            {
                // readBean<TaskAttribute> builds each element from the stream, consuming its model
                // and then its num.
                var tempbean = this.readBean<TaskAttribute>();
                permiseGoodsTemp.Add(tempbean);
            }
            {
                permiseGoods.AddRange(permiseGoodsTemp);
            }
            List<TaskAttribute> permiseMonsterTemp = new List<TaskAttribute>();
            int permiseMonsterSize = readShort();
            for (int i = 0; i < permiseMonsterSize; i++)
            {
                var tempbean = this.readBean<TaskAttribute>();
                permiseMonsterTemp.Add(tempbean);
            }
            {
                permiseMonster.AddRange(permiseMonsterTemp);
            }
            // The Int32 sections read raw values with readInt instead of beans, matching writeInt
            // in writing.
            List<Int32> permiseAchieveTemp = new List<Int32>();
            int permiseAchieveSize = readShort();
            for (int i = 0; i < permiseAchieveSize; i++)
            {
                permiseAchieveTemp.Add(readInt());
            }
            {
                permiseAchieve.AddRange(permiseAchieveTemp);
            }
            List<TaskAttribute> permiseQiangHuaTemp = new List<TaskAttribute>();
            int permiseQiangHuaSize = readShort();
            for (int i = 0; i < permiseQiangHuaSize; i++)
            {
                var tempbean = this.readBean<TaskAttribute>();
                permiseQiangHuaTemp.Add(tempbean);
            }
            {
                permiseQiangHua.AddRange(permiseQiangHuaTemp);
            }
            List<TaskAttribute> permiseOthersTemp = new List<TaskAttribute>();
            int permiseOthersSize = readShort();
            for (int i = 0; i < permiseOthersSize; i++)
            {
                var tempbean = this.readBean<TaskAttribute>();
                permiseOthersTemp.Add(tempbean);
            }
            {
                permiseOthers.AddRange(permiseOthersTemp);
            }
            List<TaskAttribute> permiseWearTemp = new List<TaskAttribute>();
            int permiseWearSize = readShort();
            for (int i = 0; i < permiseWearSize; i++)
            {
                var tempbean = this.readBean<TaskAttribute>();
                permiseWearTemp.Add(tempbean);
            }
            {
                permiseWear.AddRange(permiseWearTemp);
            }
            // unfinishedTask is the last section, and nothing follows it in this bean's layout.
            List<Int32> unfinishedTaskTemp = new List<Int32>();
            int unfinishedTaskSize = readShort();
            for (int i = 0; i < unfinishedTaskSize; i++)
            {
                unfinishedTaskTemp.Add(readInt());
            }
            {
                unfinishedTask.AddRange(unfinishedTaskTemp);
            }
            return true;
        }



    }
}

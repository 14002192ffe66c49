/*
 * Holds the progress of one task id as two value pairs: totalProgress/totalMaxProgress as ints and
 * currentProgress/currentMaxProgress as longs. writing() and reading() handle the five fields in
 * the same order, with both int fields of the total pair sent before the current pair.
 * ResMinetaskPanelMessage carries a list of these.
 */
namespace MU.Data.Net
{
    public class MinetaskProgress : Bean
    {
        private int _taskId;
        private int _totalProgress;
        private int _totalMaxProgress;
        /// <summary>
        /// The current pair is 64-bit both in memory and on the wire, while the total pair is
        /// 32-bit. Changing the type of any of these means changing the matching write and read
        /// call too.
        /// </summary>
        private long _currentProgress;
        private long _currentMaxProgress;
        public int taskId
        {
            get
            {
                return _taskId;
            }
            set
            {
                _taskId = value;
            }
        }
        public int totalProgress
        {
            get
            {
                return _totalProgress;
            }
            set
            {
                _totalProgress = value;
            }
        }
        public int totalMaxProgress
        {
            get
            {
                return _totalMaxProgress;
            }
            set
            {
                _totalMaxProgress = value;
            }
        }
        public long currentProgress
        {
            get
            {
                return _currentProgress;
            }
            set
            {
                _currentProgress = value;
            }
        }
        public long currentMaxProgress
        {
            get
            {
                return _currentMaxProgress;
            }
            set
            {
                _currentMaxProgress = value;
            }
        }
        #region Reading and Writing
        /// <summary>
        /// Wire layout: int taskId, int totalProgress, int totalMaxProgress, long currentProgress,
        /// long currentMaxProgress.
        /// </summary>
        protected override bool writing()
        {
            /*in taskId*/
            writeInt(taskId);
            /*in totalProgress*/
            writeInt(totalProgress);
            /*in totalMaxProgress*/
            writeInt(totalMaxProgress);
            /*in currentProgress*/
            writeLong(currentProgress);
            /*in currentMaxProgress*/
            writeLong(currentMaxProgress);
            return true;
        }
        #endregion
        #region Reading and Writing
        /// <summary>
        /// Reads back the same five fields in the same sequence. No relation between progress and
        /// maximum, such as progress not exceeding it, is checked here.
        /// </summary>
        protected override bool reading()
        {
            this.taskId = this.readInt();
            this.totalProgress = this.readInt();
            this.totalMaxProgress = this.readInt();
            this.currentProgress = this.readLong();
            this.currentMaxProgress = this.readLong();
            return true;
        }
        #endregion
    }
}

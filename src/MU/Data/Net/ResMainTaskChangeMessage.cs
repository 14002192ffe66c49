
/*
 * Response message that wraps a single nested MainTaskInfo. writing hands it to writeBean and
 * reading rebuilds it with readBean<MainTaskInfo>, under id 120104.
 */
namespace MU.Data.Net
{  
    public class ResMainTaskChangeMessage : Message
    {
        private MainTaskInfo _task;

        /// <summary>
        /// 当前任务信息
        /// </summary>
        public MainTaskInfo task
        {
            get { return _task;}
            set { _task= value;}
        }

        protected override bool writing()
        {
            writeBean(task);
            return true;
        }

		public override int getId()
		{
		    return 120104;
		}

		public string getQueue() {
		    return null;
		}

		public string getServer() {
		    return null;
		}

		protected override bool reading()
		{
		    task = this.readBean<MainTaskInfo>() ;
		    return true;
		}
    }
}

/*
 * Response whose only content is a TrainBean. writing hands it to writeBean, and reading stores
 * the bean returned by readBean for TrainBean, replacing any earlier one.
 */
using MU.Data.Net;

namespace MU.Data.Net{
    public class ResTrainMessage:Message{
        private TrainBean _bean;

        public ResTrainMessage(){
        }

        public TrainBean bean{
            get{
                return _bean;
            }
            set{
                this._bean=value;
            }
        }

        /// <summary>
        /// Nothing comes before or after the bean, so its encoding is the full body.
        /// </summary>
        protected override bool writing(){
            writeBean(bean);
            return true;
        }

        public override int getId(){
            return 700089;
        }

        public string getQueue(){
            return null;
        }

        public string getServer(){
            return null;
        }

        protected override bool reading(){
            bean=this.readBean<MU.Data.Net.TrainBean>();
            return true;
        }
    }
}

/*
 * Response whose whole body is one TempleBean. writing passes it to writeBean, and reading
 * replaces the property with the bean that readBean decodes.
 */
using MU.Data.Net;

namespace MU.Data.Net{
    public class ResTempleInfoMessage:Message{
        private TempleBean _bean;

        public ResTempleInfoMessage(){
        }

        public TempleBean bean{
            get{
                return _bean;
            }
            set{
                this._bean=value;
            }
        }

        /// <summary>
        /// No field comes before or after the bean, so the bean's own encoding is the full message
        /// body.
        /// </summary>
        protected override bool writing(){
            writeBean(bean);
            return true;
        }

        public override int getId(){
            return 134201;
        }

        public string getQueue(){
            return null;
        }

        public string getServer(){
            return null;
        }

        protected override bool reading(){
            bean=this.readBean<MU.Data.Net.TempleBean>();
            return true;
        }
    }
}

/*
 * Response carrying a list of RecordBean entries plus one string, fristRecord. writing sends the
 * list as a count followed by each bean, then the string. reading consumes the count, decodes that
 * many beans, then reads the string.
 */
using System.Collections.Generic;
using MU.Data.Net;

namespace MU.Data.Net{
    public class ResLoadPlayerDungoenMessage:Message{
        private string _fristRecord;

        public ResLoadPlayerDungoenMessage(){
        }

        /// <summary>
        /// Starts as an empty list, so writing on a fresh instance sends a count of zero and goes
        /// straight to the string.
        /// </summary>
        private List<RecordBean> _beans=new List<MU.Data.Net.RecordBean>();

        public List<RecordBean> beans{
            get{
                return this._beans;
            }
            set{
                this._beans=value;
            }
        }
        public string fristRecord{
            get{
                return _fristRecord;
            }
            set{
                this._fristRecord=value;
            }
        }

        protected override bool writing(){
            writeShort(beans.Count);
            for(int i0=0;i0<beans.Count;i0++)
            {
                writeBean(beans[i0]);
            }
            writeString(fristRecord);
            return true;
        }

        public override int getId(){
            return 700028;
        }

        public string getQueue(){
            return null;
        }

        public string getServer(){
            return null;
        }

        protected override bool reading(){
            int length0 = readShort();
            for(int i0=0;i0<length0;i0++)
            {
                // Appends to the list already held, so any entries present before reading stay
                // ahead of the decoded ones.
                this.beans.Add(this.readBean<MU.Data.Net.RecordBean>());
            }
            fristRecord=readString();
            return true;
        }
    }
}

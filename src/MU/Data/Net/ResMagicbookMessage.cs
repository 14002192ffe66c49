/*
 * Sends a list of MagicbookStepInfo beans followed by an int starExp, under id 600028. writing()
 * puts out the list count as a short, then each bean, then starExp. reading() reads the count,
 * appends that many beans to infos, and reads starExp last.
 */
using System;
using System.Collections.Generic;
namespace MU.Data.Net
{
    public class ResMagicbookMessage : Message
    {
        private int _starExp;
        private List<MagicbookStepInfo> _infos = new List<MagicbookStepInfo>();
        public ResMagicbookMessage() { }
        public List<MagicbookStepInfo> infos
        {
            get
            {
                return (_infos);
            }
            set
            {
                _infos = value;
            }
        }
        public int starExp
        {
            get
            {
                return (_starExp);
            }
            set
            {
                _starExp = value;
            }
        }
        public override int getId()
        {
            return 600028;
        }
        public string getQueue()
        {
            return null;
        }
        public string getServer()
        {
            return null;
        }
        protected override bool reading()
        {
            int count_infos;
            count_infos = readShort();
            for (int a = 0; a < count_infos; a++)
            {
                infos.Add(readBean<MagicbookStepInfo>());
            }
            // starExp sits after the list, so it can be read only once every bean has been
            // consumed. With 2 entries the order is short 2, bean, bean, int.
            starExp = readInt();
            return true;
        }
        protected override bool writing()
        {
            writeShort(infos.Count);
            for (int a = 0; a < infos.Count; a++)
            {
                writeBean(infos[a]);
            }
            writeInt(starExp);
            return true;
        }
    }
}

/*
 * Carries a list of VTable beans followed by a trailing endData string. Writing sends a short
 * count, each table bean, then the string, and reading takes them back in the same order.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    /**
     * 数据模型集合返回
     **/
	public class ResVTablesMessage : Message
	{
        /// <summary>
        /// A public field rather than a property like the rest. It is written and read only after
        /// every table bean.
        /// </summary>
        public string endData;
        private List<VTable> _tables = new List<VTable>();

        public ResVTablesMessage()
		{
		}
		
		/** 角色数据集合 **/
		public List<VTable> tables
        {
            get { return _tables; }
            set { _tables = value; }
        }

        protected override bool writing()
        {
            writeShort(tables.Count);
            for(int i = 0; i < tables.Count; i++)
            {
                writeBean(tables[i]);
            }
            writeString(endData);
            return true;
        }
/**with Getter**/
	    /** @inheritDoc **/
	    public override int getId()
	    {
            return 810016;
        }
        
        public string getQueue()
        {
            return null;
        }
        
        public string getServer()
        {
            return null;
        }
/**ENDWITH**/

	    protected override bool reading()
	    {
            // Tables are appended to the existing list. On a count of 0, reading goes straight to
            // endData.
            int _tablesCount = readShort();
            for(int i = 0; i < _tablesCount; i++)
            {
                tables.Add(this.readBean<VTable>());
            }
            endData = readString();
            return true;
        }
        
	}
}

/*
 * Carries the invade panel as a list of InvadePanelInfo beans, sent as a short count followed by
 * each bean. Writing and reading are symmetric and carry no other fields.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResInvadePanelMessage : Message
	{
        private List<InvadePanelInfo> _panelInfo = new List<InvadePanelInfo>();

        public ResInvadePanelMessage()
		{
		}
		
		public List<InvadePanelInfo> panelInfo
        {
            get { return _panelInfo; }
            set { _panelInfo = value; }
        }

        protected override bool writing()
        {
            // The count goes first so reading knows how many beans to take, which means the list
            // length must fit a short.
            writeShort(panelInfo.Count);
            for(int i = 0; i < panelInfo.Count; i++)
            {
                writeBean(panelInfo[i]);
            }
            return true;
        }
/**with Getter**/
	    /** @inheritDoc **/
	    public override int getId()
	    {
            return 115206;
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
            // Beans are appended to the existing list in the order sent, and a count of 0 leaves
            // it empty.
            int _panelInfoCount = readShort();
            for(int i = 0; i < _panelInfoCount; i++)
            {
                panelInfo.Add(this.readBean<InvadePanelInfo>());
            }
            return true;
        }
        
	}
}

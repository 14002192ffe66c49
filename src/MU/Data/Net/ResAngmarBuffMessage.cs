/*
 * Message 700060 carrying a list of AngmarBuff beans, sent as a short count followed by each bean;
 * the list starts empty from its initializer and reading() appends into it.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResAngmarBuffMessage : Message
	{
		private List<AngmarBuff> _buffs = new List<AngmarBuff>();
		
		
		public ResAngmarBuffMessage()
		{
		}

		public List<AngmarBuff> buffs
		{
			set
			{
				_buffs = value;
			}
			get
			{
				return _buffs;
			}
		}

		protected override bool writing()
		{
			// Three buffs go out as short 3 then three writeBean calls; an empty list sends only a
			// zero count.
			writeShort(buffs.Count);
			for (int i = 0; i < buffs.Count; ++i)
			{
				 writeBean(buffs[i]); 
			}
			return true;
		}

		
		public override int getId()
		{
			return 700060;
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
			int _buffs_length = readShort();
			for (int _buffs_i = 0; _buffs_i < _buffs_length; ++_buffs_i)
			{
				buffs.Add(readBean<AngmarBuff>());
			}
			
			return true;
		}
	}
}

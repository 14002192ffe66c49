/*
 * Maps each event sound type and vocation to one sound config row, built from the CEventsound
 * table at init. Lookups fail with a logged error and null when either key is missing.
 */
using MU.Base.DB;
using System.Collections.Generic;
using MU.Define;


namespace MU.Data.Config
{
	public class EventSoundConfigDB : ConfigBase
	{
		/// <summary>
		/// Outer key is the row's q_EventType cast to the enum, and the inner key is q_vocation.
		/// </summary>
		private Dictionary<EM_EventSoundType, Dictionary<int, CEventsound>> m_EventSoundDic;

		public EventSoundConfigDB()
		{

		}

		public override void F_InitConfigInfo()
		{
			CheckFunctionData();
		}

		public override void F_UnLoadNoUseConfigInfo()
		{
			if( m_EventSoundDic != null )
			{
				m_EventSoundDic.Clear();
			}
		}

		/// <summary>
		/// Builds only when the map is null or empty, so calling it again after a load does
		/// nothing, while a call after unload reloads. A repeated vocation under the same event
		/// type makes Dictionary.Add throw.
		/// </summary>
		private void CheckFunctionData()
		{
			if(m_EventSoundDic == null || m_EventSoundDic.Count == 0)
			{
				m_EventSoundDic = new Dictionary<EM_EventSoundType, Dictionary<int, CEventsound>>();
				CEventsound soundconfig = null;
				CfgManager.GetInstance().Foreach<CEventsound>(CEventsound.TableName, (obj) =>
				{
					soundconfig = (CEventsound)obj;
					if(soundconfig != null )
					{
						EM_EventSoundType eventsound = (EM_EventSoundType)soundconfig.q_EventType;
						if(m_EventSoundDic.ContainsKey(eventsound))
						{
							m_EventSoundDic[eventsound].Add(soundconfig.q_vocation, soundconfig);
						}
						else
						{
							m_EventSoundDic.Add(eventsound, new Dictionary<int, CEventsound>() { { soundconfig.q_vocation, soundconfig } });
						}
					}
					return false;
				});
			}
		}

        /// <summary>
        /// 获取一个音效事件配置
        /// </summary>
        /// <param name="pEventSoundType"></param>
        /// <param name="vocation"></param>
        /// <returns></returns>
		public CEventsound GetEventSound(EM_EventSoundType pEventSoundType, int vocation=0)
		{
			// vocation defaults to 0, so rows meant for every vocation must be stored with
			// q_vocation 0. This method does not load data itself; it relies on F_InitConfigInfo
			// having run.
			if (m_EventSoundDic != null && m_EventSoundDic.ContainsKey(pEventSoundType) && m_EventSoundDic[pEventSoundType].ContainsKey(vocation))
			{
				return m_EventSoundDic[pEventSoundType][vocation];
			}
			Debuger.LogError(string.Format("音效事件不存在 EM_EventSoundType：{0}  vocation:{1}",pEventSoundType,vocation));
			return null;
		}
	}


}

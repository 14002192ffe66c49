/*
 * Holds the guide table and the gesture table, both loaded at init and kept through unload, which
 * does nothing. Callers can look up single guides or gestures, get the whole guide table, or list
 * the gesture ids in a group.
 */
using MU.Base.DB;
using System.Collections.Generic;


namespace MU.Data.Config
{
	public class GuideConfigDB : ConfigBase
	{	
		private Dictionary<int, CActiveGuide> m_GuideDic ;

		private Dictionary<int, CActiveGesture> m_GuideGestureDic;

		public GuideConfigDB()
		{
			
		}
		
		public override void F_InitConfigInfo()
		{	
			InitAllActiveGesture();
			m_GuideDic = ReadTable<int, CActiveGuide>(CActiveGuide.TableName);
			
		}
		
		public override void F_UnLoadNoUseConfigInfo()
		{	
		}

		/// <summary>
		/// 获取对应的引导信息
		/// </summary>
		/// <param name="id">Identifier.</param>
		public CActiveGuide F_GetGuideInfo(int id)
		{
			if( m_GuideDic.ContainsKey(id))
			{
				return m_GuideDic[id];
			}
			
			return null;
		}
		
		private void InitAllActiveGesture()
		{
			m_GuideGestureDic = CfgManager.GetInstance().getAllCfgItems<int, CActiveGesture>(CActiveGesture.TableName);
		}

		/// <summary>
		/// 获取当前级所有引导
		/// </summary>
		/// <returns>The all guides.</returns>
		public Dictionary<int, CActiveGuide> F_GetAllGuides()
		{
			// Returns the live table, not a copy.
			return m_GuideDic;
		}
		
		/// <summary>
		/// 获取一组引导连
		/// </summary>
		public CActiveGesture F_GetGestureInfo(int id)
		{
			// Throws if called before F_InitConfigInfo, since the gesture map is only assigned
			// there.
			if( m_GuideGestureDic.ContainsKey(id))
			{
				return m_GuideGestureDic[id] ;
			}
			
			return null;
		}
		
		// 组id，获取这组引导中有哪些引导
		public List<int> F_GetAllGuideIdByGroup(int pGroup)
		{
			List<int> list = new List<int>();
			// Group ids of 0 or below return an empty list without scanning. Otherwise each
			// gesture whose q_group matches contributes its key.
			if(pGroup > 0)
			{
				foreach( var node in m_GuideGestureDic)
				{
					if(node.Value.q_group == pGroup)
					{
						list.Add(node.Key);
					}
				}
			}
			 
			return list ;
		}
	}

}

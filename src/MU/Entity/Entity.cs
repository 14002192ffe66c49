/*
 * Abstract base for scene entities built on the MVC Model, holding an id, type, direction, name
 * and grid position. The type checks compare V_Type, and F_IsUser accepts both User and
 * PlotPlayer. Subclasses must supply F_GetResPath.
 */
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using UnityEngine;
using Core.MVC;

namespace MU.Entity
{
	public abstract class Entity : Model
	{
		

		/// <summary>
		/// 实体编号
		/// </summary>
		public long V_ID;

		private Vector2 m_GridPosition = Vector2.zero;

		/// <summary>
		/// 实体类型
		/// </summary>
		public EM_EntityType V_Type{get;set;}


		/// <summary>
		/// 怪物的属性 人物方向
		/// </summary>
		public int V_Direction;


		/// <summary>
		/// 实体名称
		/// </summary>
		public virtual string V_Name{get;set;}



		/// <summary>
		/// 格子位置
		/// </summary>
		public Vector2 V_GridPosition{
			get { return m_GridPosition; }
			set { 
				// The new value is stored before Refresh runs with OnMoveReachGrid, so handlers
				// see the updated position. Refresh is called on every assignment, even when the
				// position is unchanged.
				m_GridPosition = value;
				Refresh(EM_PlayerEvent.OnMoveReachGrid,value);
			}
		}

		protected string m_ResPath = string.Empty;


		/// <summary>
		/// boss怪标志
		/// </summary>
		public EM_MonsterMark V_BronStyle;


		public bool F_IsMonster()
		{
			return V_Type == EM_EntityType.Monster;
		}


		public bool F_IsNpc()
		{
			return V_Type == EM_EntityType.Npc;
		}


		public bool F_IsPlayer()
		{
			return V_Type == EM_EntityType.Player;
		}


		public bool F_IsUser()
		{
			return V_Type == EM_EntityType.User || V_Type == EM_EntityType.PlotPlayer;
		}


		public bool F_IsStatue()
		{
			return V_Type == EM_EntityType.Statue;
		}


		/// <summary>
		/// 获得显示路径
		/// </summary>
		/// <returns></returns>
		public abstract string F_GetResPath();



	}
}

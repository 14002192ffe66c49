using Core.Asset;
using Core.MVC;
using MU.Define;
using MU.Entity;
using UnityEngine;

namespace MU.Scence.Battle.EntityView
{
	/// <summary>
	/// The scene object of an entity: it holds the entity's model (m_Entity), its position
	/// (V_EntityPos) and its loaded model object (m_Avatar). F_InitViewInfo binds it to the model
	/// and loads the model object from the entity's resource path.
	/// </summary>
	public class EntityView : View
	{
		/// <summary>
		/// The entity shown; set by F_InitViewInfo (the lists and statues set it directly).
		/// </summary>
		public MU.Entity.Entity m_Entity;

		/// <summary>
		/// The loaded model object, a child of this view; null until it has loaded.
		/// </summary>
		protected GameObject m_Avatar;

		private EntityPos m_EntityPos;

		/// <summary>
		/// Position of this view in grid, pixel and world terms.
		/// </summary>
		public EntityPos V_EntityPos
		{
			get
			{
				if (m_EntityPos == null)
				{
					m_EntityPos = new EntityPos(transform);
				}
				return m_EntityPos;
			}
		}

		/// <summary>
		/// Binds the view to pEntity, puts it on the entity's grid cell and loads its model.
		/// </summary>
		public virtual void F_InitViewInfo(MU.Entity.Entity pEntity)
		{
			m_Entity = pEntity;
			if (m_Entity == null)
			{
				return;
			}
			InitListenEvent();
			InitViewScript();
			if (m_Entity.V_GridPosition != Vector2.zero)
			{
				V_EntityPos.V_Grid = m_Entity.V_GridPosition;
			}
			InitMapEntityView();
		}

		/// <summary>
		/// Shows pEntity's model only (a UI preview): no model events, no map position.
		/// </summary>
		public virtual void F_OnlyInitView(MU.Entity.Entity pEntity)
		{
			m_Entity = pEntity;
			if (m_Entity != null)
			{
				InitMapEntityView();
			}
		}

		public MU.Entity.Entity F_GetEntityModel()
		{
			return m_Entity;
		}

		public EM_EntityType F_GetType()
		{
			return m_Entity != null ? m_Entity.V_Type : EM_EntityType.Entity;
		}

		public long F_GetId()
		{
			return m_Entity != null ? m_Entity.V_ID : 0L;
		}

		public GameObject F_GetEntityAvatar()
		{
			return m_Avatar;
		}

		public bool F_IsUser()
		{
			return m_Entity != null && m_Entity.F_IsUser();
		}

		/// <summary>
		/// Loads the entity's model object; InitMapEntityViewFinsh receives it.
		/// </summary>
		protected virtual void InitMapEntityView()
		{
			string path = m_Entity != null ? m_Entity.F_GetResPath() : null;
			if (string.IsNullOrEmpty(path))
			{
				return;
			}
			AssetManager.GetInstance().F_GetAsset(path, InitMapEntityViewFinsh, true);
		}

		/// <summary>
		/// The loaded model becomes this view's avatar (a child at its origin).
		/// </summary>
		protected virtual void InitMapEntityViewFinsh(Object pObj)
		{
			GameObject go = pObj as GameObject;
			if (go == null)
			{
				return;
			}
			if (this == null || m_Entity == null)
			{
				Destroy(go);
				return;
			}
			m_Avatar = go;
			go.transform.parent = transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localEulerAngles = Vector3.zero;
			go.transform.localScale = Vector3.one;
		}

		/// <summary>
		/// The model loaded for a UI preview.
		/// </summary>
		protected virtual void InitUIEntityViewFinsh(Object pObj)
		{
			InitMapEntityViewFinsh(pObj);
		}

		/// <summary>
		/// Binds the view to its entity so the model's events reach it.
		/// </summary>
		protected virtual void InitListenEvent()
		{
			Init(m_Entity);
		}

		/// <summary>
		/// Adds the scripts the view needs (motor, effects); none at this level.
		/// </summary>
		protected virtual void InitViewScript()
		{
		}

		/// <summary>
		/// The path of the selection ring; none at this level.
		/// </summary>
		protected virtual void SetSelectResPath()
		{
		}
	}
}

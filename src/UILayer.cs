/*
 * Keeps the mesh, skinned mesh and particle materials under this object drawn right after a UI
 * sprite. Start collects those material instances, sets them to queue 3500, and walks up the
 * hierarchy to the nearest UIBasicSprite, subscribing UpdateDepth to its mOnRender. Each render
 * callback then puts every collected material at the sprite material's queue plus one. F_SetBackUI
 * supplies the sprite directly; if called before Start, the upward search is skipped.
 */
using UnityEngine; 
using System.Collections.Generic; 

public class UILayer : MonoBehaviour
{
	UIBasicSprite m_BackUI = null;
	List<Material> m_MatList = new List<Material>();

	// Use this for initialization
	void Start ()
	{
		F_InitMatList();

		if(m_BackUI == null)
		{
			Transform ptran = this.gameObject.transform.parent;
			// The walk stops at the first ancestor that has a UIBasicSprite.
			while(ptran != null && m_BackUI == null)
			{
				UIBasicSprite pBasicSprite = ptran.GetComponent<UIBasicSprite>();

				if(pBasicSprite != null)
				{
					m_BackUI = pBasicSprite;
				}
				else
				{
					ptran = ptran.transform.parent;
				}
			}

			if(m_BackUI != null)
			{
				m_BackUI.mOnRender += UpdateDepth;
			}
		}
	}
	public void F_InitMatList()
	{
		m_MatList.Clear();
		FindMat( this.transform );
	}
	public void F_SetBackUI( UISprite sp ) 
	{
		m_BackUI = sp;
		// Each call adds another subscription.
		m_BackUI.mOnRender += UpdateDepth;
	}
	void FindMat( Transform Tran )
	{
		MeshRenderer pMeshRender = Tran.GetComponent<MeshRenderer>();
		SkinnedMeshRenderer pSkinMeshRender = Tran.GetComponent<SkinnedMeshRenderer>();
		ParticleSystem pParticRender = Tran.GetComponent<ParticleSystem>();
		
		if(pMeshRender != null && pMeshRender.material != null)
		{ 
			// Reading .material gives each renderer its own instance, so queue changes here stay
			// local to these objects.
			pMeshRender.material.renderQueue = 3500;

			m_MatList.Add( pMeshRender.material );
		}
		if(pSkinMeshRender != null && pSkinMeshRender.material != null)
		{ 
			pSkinMeshRender.material.renderQueue = 3500;

			m_MatList.Add( pSkinMeshRender.material );
		}

		if( pParticRender != null && pParticRender.GetComponent<Renderer>().material != null )
		{ 
			pParticRender.GetComponent<Renderer>().material.renderQueue = 3500;
			
			m_MatList.Add( pParticRender.GetComponent<Renderer>().material );
		}
		
		foreach( Transform childOb in Tran )
		{ 
			FindMat( childOb );
		}
	}
	void UpdateDepth( Material Mat )
	{ 
		for( int i = 0; i < m_MatList.Count; i++ )
		{
			// For example, a sprite material at queue 3000 moves every collected material to 3001.
			m_MatList[i].renderQueue = Mat.renderQueue + 1;
		}
	}
}

/*
 * Drives a scrolling two-texture shader: it pushes the colour, two scroll speed pairs, a
 * multiplier and tiling and offset for a main and a detail texture to the renderer's material.
 * Awake and Start cache the per-object material and call Update directly, so the values land
 * before the first frame. Update then re-applies them every frame. Update sets each named property
 * only when the shader has it, so the component can sit on materials that lack scroll or detail
 * slots. F_SetValue writes every property without those checks, and falls back to sharedMaterial
 * when nothing is cached yet.
 */
using UnityEngine; 

namespace MU.EffectMake
{
	public class ColorMaskFlow_o : MonoBehaviour
	{
		public float m_scrollX = 1;
		public float m_scrollY = 0;
		public float m_scrollX2 = 1;
		public float m_scrollY2 = 0;
		public float m_times = 2;
		public Color m_color = new Color(1, 1, 1, 1);
		public Vector2 m_mainScale = new Vector2(1, 1);
		public Vector2 m_mainOff = Vector2.zero;
		public Vector2 m_detailScale = new Vector2(1, 1);
		public Vector2 m_detailOff = Vector2.zero;

		private Material m_material;


		void Awake()
		{
			if (m_material == null && GetComponent<Renderer>() != null)
			{
				m_material = GetComponent<Renderer>().material;
			}
			
			// Calling Update here pushes the values right away instead of waiting for Unity's own
			// first Update call.
			Update();			
		}

		// Use this for initialization
		void Start () 
		{
			if(m_material == null && GetComponent<Renderer>() != null)
			{
				m_material = GetComponent<Renderer>().material;
			}

			Update();
		}

		public void F_SetValue()
		{
			if(m_material == null && GetComponent<Renderer>() != null)
			{
				// Here the shared asset is cached when no instance has been taken yet. Edits then
				// affect every renderer using it.
				m_material = GetComponent<Renderer>().sharedMaterial;
			}
			if(m_material != null)
			{
				m_material.SetColor("_Color", m_color);
				m_material.SetFloat("_ScrollX", m_scrollX);
				m_material.SetFloat("_ScrollY", m_scrollY);
				m_material.SetFloat("_Scroll2X", m_scrollX2);
				m_material.SetFloat("_Scroll2Y", m_scrollY2);
				// m_times feeds the shader's _MMultiplier property.
				m_material.SetFloat("_MMultiplier", m_times);
				m_material.SetTextureScale("_MainTex", m_mainScale);
				m_material.SetTextureOffset("_MainTex", m_mainOff);
				m_material.SetTextureScale("_DetailTex", m_detailScale);
				m_material.SetTextureOffset("_DetailTex", m_detailOff);
			}
		}

		// Update is called once per frame
		void Update () 
		{
			if(m_material == null && GetComponent<Renderer>() != null)
			{
				m_material = GetComponent<Renderer>().material;
			}
			if(m_material != null)
			{
				// Each HasProperty guard skips a write the current shader cannot use.
				if(m_material.HasProperty("_Color"))
				{
					m_material.SetColor("_Color", m_color);
				}

				if(m_material.HasProperty("_ScrollX"))
				{
					m_material.SetFloat("_ScrollX", m_scrollX);
				}
				if(m_material.HasProperty("_ScrollY"))
				{
					m_material.SetFloat("_ScrollY", m_scrollY);
				}
				if(m_material.HasProperty("_Scroll2X"))
				{
					m_material.SetFloat("_Scroll2X", m_scrollX2);
				}
				if(m_material.HasProperty("_Scroll2Y"))
				{
					m_material.SetFloat("_Scroll2Y", m_scrollY2);
				}
				if(m_material.HasProperty("_MMultiplier"))
				{
					m_material.SetFloat("_MMultiplier", m_times);
				}

				// The main texture tiling and offset are written without a property check.
				m_material.SetTextureScale("_MainTex", m_mainScale);
				m_material.SetTextureOffset("_MainTex", m_mainOff);
				// The detail tiling and offset are skipped together when the shader has no
				// _DetailTex.
				if(m_material.HasProperty("_DetailTex"))
				{
					m_material.SetTextureScale("_DetailTex", m_detailScale);
					m_material.SetTextureOffset("_DetailTex", m_detailOff);
				}
			}
		}
	}
}

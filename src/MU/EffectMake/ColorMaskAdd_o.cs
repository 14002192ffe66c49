/*
 * Applies colour, an alpha-control value and tiling and offset settings for a main texture and a
 * mask texture to the attached renderer's material. Awake and Start cache the renderer's
 * per-object material instance and apply the values once. Update then re-applies them every frame,
 * so inspector edits show up live. If F_SetValue runs before anything has cached a material, it
 * uses sharedMaterial, and its writes reach every renderer using that asset.
 */
using UnityEngine; 

namespace MU.EffectMake
{
	public class ColorMaskAdd_o : MonoBehaviour
	{
		[Range(0, 1)]
		public float m_alphaCon = 1;
		public Color m_alphaColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Color m_color = new Color(1, 1, 1, 1);
		public Vector2 m_mainScale = new Vector2(1, 1);
		public Vector2 m_mainOff = Vector2.zero;
		public Vector2 m_maskScale = new Vector2(1, 1);
		public Vector2 m_maskOff = Vector2.zero;

		/// <summary>
		/// The first method that finds this null decides what it holds: the instance from
		/// Renderer.material, or sharedMaterial when F_SetValue gets there first.
		/// </summary>
		private Material m_material;


        void Awake()
        {
        	if (m_material == null && GetComponent<Renderer>() != null)
			{
				m_material = GetComponent<Renderer>().material;
			}

			F_SetValue();
        }
		// Use this for initialization
		void Start () 
		{
			if(m_material == null && GetComponent<Renderer>() != null)
			{
				m_material = GetComponent<Renderer>().material;
			}

			F_SetValue();
		}

		public void F_SetValue()
		{
			if(m_material == null && GetComponent<Renderer>() != null)
			{
				// This branch caches the shared asset rather than an instance. Later writes from
				// Update then also go to the shared asset.
				m_material = GetComponent<Renderer>().sharedMaterial;
			}

			if(m_material != null)
			{
				m_material.SetColor("_Alpha", m_alphaColor);
				m_material.SetColor("_Color", m_color);
				m_material.SetFloat("_AlphaCon", m_alphaCon);

				m_material.SetTextureScale("_MainTex", m_mainScale);
				m_material.SetTextureOffset("_MainTex", m_mainOff);
				m_material.SetTextureScale("_MaskTex", m_maskScale);
				m_material.SetTextureOffset("_MaskTex", m_maskOff);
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
				// Update repeats every write from F_SetValue each frame. As a result, changing a
				// public field alone is enough to update the material.
				m_material.SetColor("_Alpha", m_alphaColor);
				m_material.SetColor("_Color", m_color);
				m_material.SetFloat("_AlphaCon", m_alphaCon);

				m_material.SetTextureScale("_MainTex", m_mainScale);
				m_material.SetTextureOffset("_MainTex", m_mainOff);
				m_material.SetTextureScale("_MaskTex", m_maskScale);
				m_material.SetTextureOffset("_MaskTex", m_maskOff);
			}
		}
	}
}

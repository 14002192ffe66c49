/*
 * Makes a blurred copy of a texture on request. F_HandleImage shrinks the image to a quarter of
 * its size, applies the cone-tap pass once per iteration, then scales the result into a full-size
 * RenderTexture kept on the component and read through V_Texture. The shader and material are
 * static, so every instance shares one material, which the material property creates when first
 * needed.
 */
using UnityEngine;
//模糊效果
public class UITextureBlurEffect : BaseMonoBehaviour {

    public int iterations = 1;
    public float blurSpread = 0.5f;
    static Material m_Material;
    private RenderTexture m_Texture;
    static Shader m_blurShader = null;

    protected Shader blurShader
    {
        get
        {
            if (m_blurShader == null)
            {
                 m_blurShader = Shader.Find("Hidden/BlurEffectConeTap");
            }
            return m_blurShader;
        }
    }
    protected Material material
    {
        get
        {

            // Destroyed Unity objects compare equal to null, so after OnDisable destroys the
            // shared material, the next access builds a fresh one.
            if (m_Material == null)
            {
                m_Material = new Material(blurShader);
                m_Material.hideFlags = HideFlags.DontSave;
            }
            return m_Material;
        }
    }


    public RenderTexture V_Texture
    {
        get
        {
            return m_Texture;
        }
    }


    protected void OnDisable()
    {
        if (m_Material)
        {
            DestroyImmediate(m_Material);
        }
    }

    protected void Start()
    {
        if (!blurShader || !material.shader.isSupported)
        {
            enabled = false;
            return;
        }
    }

    public void FourTapCone(RenderTexture source, RenderTexture dest, int iteration)
    {
        // The tap offset grows with each pass: with blurSpread 0.5, pass 0 samples at ±0.5 and
        // pass 1 at ±1.0.
        float off = 0.5f + iteration * blurSpread;
        Graphics.BlitMultiTap(source, dest, material,
                              new Vector2(-off, -off),
                              new Vector2(-off, off),
                              new Vector2(off, off),
                              new Vector2(off, -off)
                              );
    }

	void DownSample4x (Texture source, RenderTexture dest)
	{
		float off = 1.0f;
		Graphics.BlitMultiTap (source, dest, material,  
                                new Vector2(-off, -off),
								new Vector2(-off, +off),
								new Vector2(+off, +off),
								new Vector2(+off, -off)
							   );
	}


	public RenderTexture F_HandleImage (Texture source)  
	{
        // Integer division rounds down: a 1024x768 source gives a 256x192 working texture.
        int rtW = source.width / 4;
        int rtH =  source.height / 4;
        RenderTexture RT = RenderTexture.GetTemporary(rtW, rtH, 0);

		DownSample4x (source, RT);
		for (int i = 0; i < iterations; i ++) {
			RenderTexture buffer2 = RenderTexture.GetTemporary(rtW, rtH, 0);
			FourTapCone (RT, buffer2, i);
			// Each pass reads the previous buffer into a new temporary one and only then releases
			// the old one, so the input stays valid during the blit.
			RenderTexture.ReleaseTemporary (RT);
			RT = buffer2;
		}
        // A new full-size texture is made on every call; the previous one is released first.
        if (m_Texture != null)
        {
            m_Texture.Release();
            Destroy(m_Texture);
        }
        m_Texture = new RenderTexture(source.width, source.height, 0);
        // The quarter-size result is stretched back up to the source's full size here.
        Graphics.Blit(RT, m_Texture);
        RenderTexture.ReleaseTemporary(RT);
		return V_Texture;
	}
}

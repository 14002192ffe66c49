/*
 * Lazily gives its Camera a RenderTexture sized from an Inspector value.
 */
using UnityEngine;

public class UIPrespectiveCamera : BaseMonoBehaviour
{
    [SerializeField]
    private Vector2 m_TextureSize;
    private RenderTexture m_Texture;
    [HideInInspector]
    public RenderTexture V_Texture
    {
        get
        {
            if (null == m_Texture)
            {
                m_Texture = new RenderTexture((int)m_TextureSize.x, (int)m_TextureSize.x, 24, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
                // m_Texture is already set, so reading V_Texture here returns it instead of
                // building another. A Camera component must be on this object.
                GetComponent<Camera>().targetTexture = V_Texture;
            }
            return m_Texture;
        }
    }
}

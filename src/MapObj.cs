/*
 * Stores one map's lighting and render settings on a MonoBehaviour and reapplies them when the map
 * loads. F_ArsyncScene copies the current global RenderSettings values into the serialized fields.
 * F_StartToLoad writes those values back to RenderSettings, installs the stored textures as the
 * scene's lightmaps and instantiates each listed prefab. It can optionally static-batch each
 * instance as it is created.
 */
using UnityEngine;
using System.Collections.Generic;
using Core;
using MU.Scence.Battle;
using MU;
using MU.Data.Net;

/// <summary>
/// 用于存储每个地图的信息
/// </summary>
public class MapObj : BaseMonoBehaviour
{
    [SerializeField]
    private List<GameObject> m_objToLoad;

    [SerializeField]
    private List<Texture2D> m_lightMaps;

    [SerializeField]
    private bool m_fog;

    [SerializeField]
    private Color m_fogColor;

    [SerializeField]
    private FogMode m_fogMode;

    [SerializeField]
    private float m_fogDensity;

    [SerializeField]
    private float m_linearFogStart;

    [SerializeField]
    private float m_linearFogEnd;

    [SerializeField]
    private Color m_ambinentLight;

    [SerializeField]
    private Material m_skyMaterial;

    [SerializeField]
    private float m_haloStrength;

    [SerializeField]
    private float m_flareStrength;

    [SerializeField]
    private Texture2D m_haloTexture;

    [SerializeField]
    private Texture2D m_spotCookie;

    public void F_ArsyncScene()
    {
        // Copies only the global render values. The lightmap and prefab lists are left as set in
        // the inspector.
        m_fog = RenderSettings.fog;
        m_fogMode = RenderSettings.fogMode;
        m_fogDensity = RenderSettings.fogDensity;
        m_linearFogStart = RenderSettings.fogStartDistance;
        m_linearFogEnd = RenderSettings.fogEndDistance;
        m_ambinentLight = RenderSettings.ambientLight;
        m_fogColor = RenderSettings.fogColor;
        m_skyMaterial = RenderSettings.skybox;
        m_haloStrength = RenderSettings.haloStrength;
        m_flareStrength = RenderSettings.flareFadeSpeed;
    }

    /// <summary>
    /// 实例化需要的模型以及附加的光照贴图信息
    /// </summary>
    public void F_StartToLoad(bool isCombine=true)
    {
        // Builds one LightmapData per texture in list order. Renderers refer to lightmaps by
        // index, so reordering the list changes which texture each renderer uses. An empty list
        // installs zero lightmaps.
        LightmapData[] data = new LightmapData[m_lightMaps.Count];
        for (int i = 0; i < m_lightMaps.Count; i++)
        {
            data[i] = new LightmapData();
            data[i].lightmapFar = m_lightMaps[i];
        }
        LightmapSettings.lightmaps = data;

        RenderSettings.fog = m_fog;
        RenderSettings.fogMode = m_fogMode;
        RenderSettings.fogDensity = m_fogDensity;
        RenderSettings.fogStartDistance = m_linearFogStart;
        RenderSettings.fogEndDistance = m_linearFogEnd;
        RenderSettings.ambientLight = m_ambinentLight;
        RenderSettings.fogColor = m_fogColor;
        RenderSettings.skybox = m_skyMaterial;
        RenderSettings.haloStrength = m_haloStrength;
        RenderSettings.flareFadeSpeed = m_flareStrength;

        for (int i = 0; i < m_objToLoad.Count; i++)
        {
            // Empty slots in the prefab list are skipped instead of failing the load.
            if (m_objToLoad[i] != null)
            {
                GameObject obj = GameObject.Instantiate(m_objToLoad[i]);
                if (obj != null)
                {
                    // After Combine, the child renderers of that instance are statically batched
                    // and should not be moved afterwards. Pass false for content that must stay
                    // movable.
                    if (isCombine)
                    {
                        StaticBatchingUtility.Combine(obj);//合并子集渲染对象，渲染目标减少但是可合并的数量减少。
                    }
                }
            }
        }
    }
}

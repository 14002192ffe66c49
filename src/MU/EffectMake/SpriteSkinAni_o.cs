/*
 * Plays a flipbook by changing the texture scale and offset on this object's renderer material.
 * Pixel rectangles, from the inspector or from F_Split, become normalized per-frame scale and
 * offset in F_Init. Update steps a frame index every interval through the m_from to m_to range,
 * forward or in reverse. At the end of the range it either loops or stops. Start runs F_Init and
 * then unpauses playback.
 */
using UnityEngine;

namespace MU.EffectMake
{
    /// <summary>
    /// Normalized tiling for one frame. Scale is the frame's share of the texture width and height,
    /// and offset is its start pixel divided by the same size.
    /// </summary>
    public class SpriteUv_o
    {
        // 总结：Unity UV坐标系是按照从左 x 轴正值 和 下 y 轴正值 左下角为原点(0,0) 右上角为(1,1)
        public Vector2 v_TextureOffset = new Vector2(0, 0);
        public Vector2 v_TextureScale = new Vector2(1, 1);
    }

    public class SpriteSkinAni_o : BaseEffect
    {
        [SerializeField]
        private  int    v_TexWidth = 512;
        [SerializeField]
        private  int    v_TexHeight = 512;
        [SerializeField]
        private  string v_TexName = string.Empty;
    
        [SerializeField]
        private  float  v_CycleTime = 1;
        [SerializeField]
        private  bool v_bLoop  = true;
        [SerializeField]
        private SpriteRect_o[] m_SpriteRect;

        [SerializeField]
        private int m_from = 0;
        [SerializeField]
        private int m_to = 0;
        [SerializeField]
        private bool m_reverse = false;

        private SpriteUv_o[]    m_SpriteUv;

        private Material m_Mat;
        private string m_PropertyName = "_MainTex";

        private bool    m_bStop;
        private float   m_fCurTime;
        /// <summary>
        /// Seconds per frame, derived in F_Init from v_CycleTime and the length of the played
        /// range.
        /// </summary>
        private float   m_fIntervalTime = 0.2f;
        private int     m_iIndex;

        private void Start()
        {
            F_Init();

            F_Stop(false);
        }

        public void F_Init()
        {
            // The material is looked up on a MeshRenderer, then a SkinnedMeshRenderer, then a
            // LineRenderer. The .material property gives a per-renderer instance, so the tiling
            // changes stay on this object.
            MeshRenderer mr = this.gameObject.GetComponent<MeshRenderer>();

            if (mr != null)
            {
                m_Mat = mr.material;
            }
            else
            {
                SkinnedMeshRenderer smr = this.gameObject.GetComponent<SkinnedMeshRenderer>();
                if (smr != null)
                {
                    m_Mat = smr.material;
                }
                else
                {
                    LineRenderer lr = this.gameObject.GetComponent<LineRenderer>();

                    if (lr != null)
                    {
                        m_Mat = lr.material;
                    }
                }
            }

            if(m_Mat == null)
            {
                Debug.LogError("SpriteAni: the material not find!");
            }

            if(v_TexName == string.Empty)
            {
                m_PropertyName = "_MainTex";
            }
            else
            {
                m_PropertyName = v_TexName;
            }

            if (m_SpriteRect != null && m_SpriteRect.Length > 0)
            {
                m_SpriteUv = new SpriteUv_o[m_SpriteRect.Length];

                for (int i = 0;i< m_SpriteRect.Length;i++)
                {
                    SpriteUv_o stu = new SpriteUv_o();

                    // A frame starting at pixel (128,256) with size (64,64) on a 512x512 texture
                    // gives scale (0.125,0.125) and offset (0.25,0.5).
                    float w = m_SpriteRect[i].v_PixelNum_X / v_TexWidth;
                    float h = m_SpriteRect[i].v_PixelNum_Y / v_TexHeight;
                    stu.v_TextureScale.x = w;
                    stu.v_TextureScale.y = h;

                    w = m_SpriteRect[i].v_StartPixel_X / v_TexWidth;
                    h = m_SpriteRect[i].v_StartPixel_Y / v_TexHeight;
                    stu.v_TextureOffset.x = w;
                    stu.v_TextureOffset.y = h;

                    m_SpriteUv[i] = stu;
                }
            }

            // The cycle time is shared evenly by the frames in range. For example, a 1 s cycle
            // with m_from 2 and m_to 6 gives 0.2 s per frame.
            m_fIntervalTime = 0;
            if (m_SpriteUv != null && m_SpriteUv.Length > 0)
            {
                int len = m_SpriteUv.Length;
                // The range is narrowed only when m_to is above m_from and within the list.
                // Otherwise, as with the default 0 and 0, every frame counts.
                if (m_to > m_from && m_to <= m_SpriteUv.Length)
                {
                    len = Mathf.Min(m_to + 1, m_SpriteUv.Length) - m_from;
                }

                m_fIntervalTime = v_CycleTime / len;
            }
            // Starting at a full interval makes the first Update that has any elapsed time apply a
            // frame at once.
            m_fCurTime = m_fIntervalTime;

            // Reverse play starts at m_to when that index is valid. Otherwise m_iIndex keeps its
            // current value.
            if (m_reverse)
            {
                if (m_to < m_SpriteUv.Length)
                {
                    m_iIndex = m_to;
                }
            }
            else
            {
                m_iIndex = 0;
                if (m_from < m_SpriteUv.Length)
                {
                    m_iIndex = m_from;
                }
            }

            m_Mat.SetTextureScale(m_PropertyName, m_SpriteUv[m_iIndex].v_TextureScale);
            m_Mat.SetTextureOffset(m_PropertyName, m_SpriteUv[m_iIndex].v_TextureOffset);
        }

        public void F_Stop(bool bStop)
        {
            m_bStop = bStop;
        }

        // 根据帧 分割图片  分出的区域 会把原来的覆盖掉
        public void F_Split(int iRowStart, int iColStart, int iRowLen, int iColLen, int iRowNum, int iColNum)
        {
            int len = iRowNum * iColNum;
            m_SpriteRect = new SpriteRect_o[len];

            if (iRowStart > v_TexWidth)
            {
                iRowStart = v_TexWidth;
            }

            if (iRowStart + iRowLen > v_TexWidth)
            {
                iRowLen = v_TexWidth - iRowStart;
            }

            if (iColStart > v_TexHeight)
            {
                iColStart = v_TexHeight;
            }

            if (iColStart + iColLen > v_TexHeight)
            {
                iColLen = v_TexHeight - iColStart;
            }

            // Cell size: a 512x512 region split into 2 rows and 4 columns gives cells 128 wide and
            // 256 tall.
            float eachRowH = (iColLen * 1.0f) / (iRowNum * 1.0f);
            float eachColW = (iRowLen * 1.0f) / (iColNum * 1.0f);
            for (int i = 0; i < iRowNum; i++)
            {
                for (int j = 0; j < iColNum; j++)
                {
                    SpriteRect_o rect = new SpriteRect_o();
                    rect.v_StartPixel_X = iRowStart + j * eachColW;
                    rect.v_StartPixel_Y = iColStart + i * eachRowH;
                    rect.v_PixelNum_X = eachColW;
                    rect.v_PixelNum_Y = eachRowH;

                    // Rows are stored top first. Row i 0, which is lowest in UV space, lands last,
                    // so a 2x4 grid puts the upper row at indices 0 to 3.
                    m_SpriteRect[(iRowNum - i - 1) * iColNum + j] = rect;
                }
            }
        }

        private void Update()
        {
            // The frame at m_iIndex is applied and only then is the index advanced, so m_iIndex
            // always holds the next frame to show. Elapsed time is scaled by m_fSpeedZoom, and any
            // overshoot past the interval is dropped when the time resets to 0.
            if (m_bStop == false)
            {
                if (m_Mat != null)
                {
                    if (m_SpriteUv != null)
                    {
                        m_fCurTime += Time.deltaTime * m_fSpeedZoom;
                        if (m_fCurTime > m_fIntervalTime)
                        {
                            m_Mat.SetTextureScale(m_PropertyName, m_SpriteUv[m_iIndex].v_TextureScale);
                            m_Mat.SetTextureOffset(m_PropertyName, m_SpriteUv[m_iIndex].v_TextureOffset);

                            m_fCurTime = 0;
                            if (m_reverse)
                            {
                                m_iIndex--;
                            }
                            else
                            {
                                m_iIndex++;
                            }

                            int iendIndex = 0;
                            // m_to is inclusive here, as in F_Init's frame count, so the played
                            // range holds as many frames as the interval was sized
                            // for.
                            if (m_to > m_from && m_to < m_SpriteUv.Length)
                            {
                                iendIndex = m_to + 1;
                            }
                            else
                            {
                                iendIndex = m_SpriteUv.Length;
                            }

                            if (m_reverse)
                            {
                                int istartIndex = 0;
                                // The lower bound for reverse play is m_from when valid, otherwise
                                // 0.
                                if (m_from >= 0 && m_from < m_SpriteUv.Length)
                                {
                                    istartIndex = m_from;
                                }

                                if (m_iIndex < istartIndex)
                                {
                                    if (v_bLoop)
                                    {
                                        if (m_to < m_SpriteUv.Length && m_to > 0)
                                        {
                                            m_iIndex = m_to;
                                        }
                                        else
                                        {
                                            m_iIndex = m_SpriteUv.Length - 1;
                                        }
                                    }
                                    else
                                    {
                                        // When playback stops, the index rewinds but nothing more
                                        // is applied, so the material keeps showing the last frame
                                        // that was played.
                                        m_iIndex = (m_to < m_SpriteUv.Length && m_to > 0) ? m_to : m_SpriteUv.Length - 1;
                                        m_bStop = true;
                                    }
                                }
                            }
                            else
                            {
                                // With m_from 2, m_to 6 and 10 frames, frames 2 to 6 are shown.
                                // After 6 the index reaches 7, which equals the end index, so it
                                // wraps to 2.
                                if (m_iIndex >= iendIndex)
                                {
                                    if (v_bLoop)
                                    {
                                        if (m_from < m_SpriteUv.Length)
                                        {
                                            m_iIndex = m_from;
                                        }
                                        else
                                        {
                                            m_iIndex = 0;
                                        }
                                    }
                                    else
                                    {
                                        m_iIndex = m_from < m_SpriteUv.Length ? m_from : 0;
                                        m_bStop = true;
                                    }
                                }
                            }                                             
                        }
                    }
                }
            }
        }
    }
}

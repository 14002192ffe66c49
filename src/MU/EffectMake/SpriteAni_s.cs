/*
 * Plays a grid flipbook on a SpriteMesh_s. A pixel region of the texture is split into m_iRowNum
 * by m_iColNum equal cells, each becomes a normalised UV rect, and V_UvRect cycles through them
 * once per m_CycleTime. Awake calls F_Init, which builds the table, shows frame 0, calls
 * F_InitSprite and runs one animation step. Update calls F_UpdateAni each frame. F_UpdateAni
 * advances by the scaled delta time and calls F_UpdateRender even while paused. F_GetAniRect
 * recomputes the same grid to return its UV bounds.
 */
using UnityEngine;

namespace MU.EffectMake
{
	public class SpriteAni_s : SpriteMesh_s
	{
		[SerializeField]
		int m_TexWidth = 512;
		[SerializeField]
		int m_TexHeight = 512;
		
		[SerializeField]
		int m_iRowStart = 0;
		[SerializeField]
		int m_iColStart = 0;
		[SerializeField]
		int m_iRowLen = 512;
		[SerializeField]
		int m_iColLen = 512;
		[SerializeField]
		int m_iRowNum = 1;
		[SerializeField]
		int m_iColNum = 1;
		
		[SerializeField]
		float m_CycleTime = 1;
		[SerializeField]
		bool m_bLoop = true;
		
		/// <summary>
		/// Seconds per frame, set in F_Init as m_CycleTime divided by the frame count.
		/// </summary>
		private float m_fIntervalTime = 0.2f;
		
		Vector4[] m_SpriteUv;
		bool m_bStop = false;
		float m_fCurTime = 0;
		int m_iIndex = 0;
		
		public int V_TexWidth
		{              
			get{ return m_TexWidth; }
			set{ m_TexWidth = value; }
		}
		public int V_TexHeight
		{              
			get{ return m_TexHeight; }
			set{ m_TexHeight = value; }
		}
		
		public int V_iRowStart
		{              
			get{ return m_iRowStart; }
			set{ m_iRowStart = value; }
		}
		public int V_iColStart
		{              
			get{ return m_iColStart; }
			set{ m_iColStart = value; }
		}
		public int V_iRowLen
		{              
			get{ return m_iRowLen; }
			set{ m_iRowLen = value; }
		}
		public int V_iColLen
		{              
			get{ return m_iColLen; }
			set{ m_iColLen = value; }
		}
		
		public int V_iRowNum
		{              
			get{ return m_iRowNum; }
			set{ m_iRowNum = value; }
		}
		public int V_iColNum
		{              
			get{ return m_iColNum; }
			set{ m_iColNum = value; }
		}
		
		public float V_CycleTime
		{              
			get{ return m_CycleTime; }
			set{ m_CycleTime = value; }
		}
		public bool V_bLoop
		{              
			get{ return m_bLoop; }
			set{ m_bLoop = value; }
		}
        

		void Awake() 
		{	
			F_Init();
			F_Stop(false);
		}

		public void F_Init()
		{
			// Clamps the region to the texture and stores the result back into the serialized
			// fields. For example, height 512, start 300 and length 300 gives length 212.
			if(m_iRowStart > m_TexWidth)
			{
				m_iRowStart = m_TexWidth;
			}
			if(m_iRowStart + m_iRowLen > m_TexWidth)
			{
				m_iRowLen = m_TexWidth - m_iRowStart;
			}
			
			if(m_iColStart > m_TexHeight)
			{
				m_iColStart = m_TexHeight;
			}
			if(m_iColStart + m_iColLen > m_TexHeight)
			{
				m_iColLen = m_TexHeight - m_iColStart;
			}
			
			// fRowWidth is a cell's height and fColWidth its width. A 512 by 256 region with 2
			// rows and 4 columns gives cells 128 wide and 128 high.
			float fRowWidth = (float)m_iColLen / m_iRowNum;
			float fColWidth = (float)m_iRowLen / m_iColNum;
			
			m_SpriteUv = new Vector4[m_iRowNum * m_iColNum];
			for(int i=0; i<m_iRowNum; i++)
			{
				for(int j=0 ;j<m_iColNum; j++)
				{
					// Reversed row order makes frame 0 the row with the largest y. With 3 rows and
					// 2 columns, i=0, j=1 maps to index 5.
					int iIndex = (m_iRowNum - i - 1) * m_iColNum + j;
					Vector4 posRect = new Vector4(m_iRowStart + fColWidth * j, m_iColStart + fRowWidth * i, fColWidth, fRowWidth);

					m_SpriteUv[iIndex] = new Vector4(posRect.x / m_TexWidth, posRect.y / m_TexHeight, posRect.z / m_TexWidth, posRect.w / m_TexHeight);
				}
			}

			// 计算转换时间
			m_fIntervalTime = 0;
			if(m_SpriteUv != null && m_SpriteUv.Length > 0)
			{
				int iLength = m_SpriteUv.Length;
				m_fIntervalTime = m_CycleTime / iLength;
			}
			// Starting the timer at the interval means the first call to F_UpdateAni with a
			// positive delta steps immediately.
			m_fCurTime = m_fIntervalTime;
			
			m_iIndex = 0;
			V_UvRect = m_SpriteUv[m_iIndex];

			// F_InitSprite runs after frame 0's UVs are set. The F_UpdateAni call that follows
			// then performs a first step and render inside Awake.
			F_InitSprite();
			F_UpdateAni();
		}
		
		public void F_Stop(bool bStop)
		{
			m_bStop = bStop;
		}
		
		public Rect F_GetAniRect()
		{
			Rect pRect = new Rect(0, 0, 0, 0);
			
			float fBaseMinX = float.MaxValue;
			float fBaseMinY = float.MaxValue;
			float fBaseMaxX = float.MinValue;//浮点类型的最小值,-3.402823E+38 
			float fBaseMaxY = float.MinValue;
			
			// The same clamp as F_Init, also writing back into the serialized fields.
			if(m_iRowStart > m_TexWidth)
			{
				m_iRowStart = m_TexWidth;
			}
			if(m_iRowStart + m_iRowLen > m_TexWidth)
			{
				m_iRowLen = m_TexWidth - m_iRowStart;
			}
			
			if(m_iColStart > m_TexHeight)
			{
				m_iColStart = m_TexHeight;
			}
			if(m_iColStart + m_iColLen > m_TexHeight)
			{
				m_iColLen = m_TexHeight - m_iColStart;
			}
			
			float fRowWidth = (float)m_iColLen / m_iRowNum;
			float fColWidth = (float)m_iRowLen / m_iColNum;
			
			for(int i=0; i<m_iRowNum; i++)
			{
				for(int j=0 ;j<m_iColNum; j++)
				{
					Vector4 posRect = new Vector4(m_iRowStart + fColWidth * j, m_iColStart + fRowWidth * i, fColWidth, fRowWidth);
					
					if( posRect.x < fBaseMinX )
					{
						fBaseMinX = posRect.x;
					}
					if( posRect.y < fBaseMinY )
					{
						fBaseMinY = posRect.y;
					}
					if( posRect.x + posRect.z > fBaseMaxX )
					{
						fBaseMaxX = posRect.x + posRect.z;
					}
					if( posRect.y + posRect.w > fBaseMaxY )
					{
						fBaseMaxY = posRect.y + posRect.w;
					}
				}
			}
			
			fBaseMinX /= m_TexWidth;
			fBaseMaxX /= m_TexWidth;
			fBaseMinY /= m_TexHeight;
			fBaseMaxY /= m_TexHeight;
			
			// The result spans the whole region in UV space; 0..256 by 0..512 pixels on a 512
			// texture gives Rect(0, 0, 0.5, 1).
			pRect = new Rect( fBaseMinX, fBaseMinY, fBaseMaxX-fBaseMinX, fBaseMaxY-fBaseMinY );
			
			return pRect;
		}

		void F_UpdateAni()
		{
			if( !m_bStop )
			{
				m_fCurTime += Time.deltaTime * m_fSpeedZoom;
				
				if( m_fCurTime > m_fIntervalTime ) 
				{
					V_UvRect = m_SpriteUv[m_iIndex];
					// Resetting to zero drops leftover time, so each call moves at most one frame.
					m_fCurTime = 0;
					
					m_iIndex ++;			
					
					if(m_iIndex >= m_SpriteUv.Length)
					{
						if(m_bLoop)
						{
							m_iIndex = 0;
						}
						else
						{
							// Without looping, the index returns to 0 and playback stops. The last
							// frame was just applied, so it stays visible.
							m_iIndex = 0;
							m_bStop = true;
						}
					}
				}
			}

			// Rendering is refreshed on every call, including while stopped.
			F_UpdateRender();
		}

		// Update is called once per frame
		void Update () 
		{
			F_UpdateAni();
		}
	}
}

/*
 * Plays a flipbook from an explicit list of pixel rectangles, SpriteRect_o, rather than a fixed
 * grid, optionally limited to frames m_from through m_to and played backwards. F_Split can fill
 * that list from a grid. F_Init turns each rect into normalised UVs, sets the frame interval and
 * the starting frame, then calls F_InitSprite. Awake runs F_Init and unpauses. Update advances
 * only once m_Mesh is set, wrapping or stopping at the ends of the range. Because F_Split only
 * rewrites m_SpriteRect, F_Init has to run after it for playback to change.
 */
using UnityEngine;

namespace MU.EffectMake
{
	/// <summary>
	/// Holds one frame's source rectangle in texture pixels, as a start corner and a size. It is
	/// serializable so the array can be edited in the inspector.
	/// </summary>
	[System.Serializable]
	public class SpriteRect_o
	{
		public float v_StartPixel_X;
		public float v_StartPixel_Y;
		public float v_PixelNum_X = 32;
		public float v_PixelNum_Y = 32;
	}
	public class SpriteAni_o : SpriteMesh_o
	{
		[SerializeField]
		int v_TexWidth = 512;
		[SerializeField]
		int v_TexHeight = 512;
		
		[SerializeField]
		SpriteRect_o[] m_SpriteRect;
		[SerializeField]
		float v_CycleTime = 1;
		[SerializeField]
		bool v_bLoop = true;

		//动画方向
		[SerializeField]
		int m_from;
		/// <summary>
		/// m_from and m_to are frame indices. They act as a playback range only when m_to is
		/// greater than m_from and lies within the table.
		/// </summary>
		[SerializeField]
		int m_to;
		[SerializeField]
		bool m_reverse = false;
		
		private float m_fIntervalTime = 0.2f;
		
		/// <summary>
		/// Filled by F_Init; stays null until F_Init finds at least one rect.
		/// </summary>
		Vector4[] m_SpriteUv;
		bool m_bStop = false;
		float m_fCurTime = 0;
		int m_iIndex = 0;
		
		public int V_TexWidth
		{              
			get{ return v_TexWidth; }
			set{ v_TexWidth = value; }
		}
		public int V_TexHeight
		{              
			get{ return v_TexHeight; }
			set{ v_TexHeight = value; }
		}
		
		public float V_CycleTime
		{              
			get{ return v_CycleTime; }
			set{ v_CycleTime = value; }
		}
		public bool V_bLoop
		{              
			get{ return v_bLoop; }
			set{ v_bLoop = value; }
		}
	

		void Awake() 
		{	
			F_Init();
			F_Stop(false);
		}

		public SpriteRect_o[] F_GetSpriteRect( )
		{
			return m_SpriteRect;
		}
		
		public void F_Init()
		{		
			// With a null or empty rect list, F_Init leaves the table, interval and current frame
			// untouched.
			if( m_SpriteRect != null && m_SpriteRect.Length > 0 )
			{
				m_SpriteUv = new Vector4[m_SpriteRect.Length];
				for(int i=0; i<m_SpriteRect.Length; i++)
				{
					Vector4 rect = new Vector4( m_SpriteRect[i].v_StartPixel_X / v_TexWidth, 
					                           m_SpriteRect[i].v_StartPixel_Y / v_TexHeight, 
					                           m_SpriteRect[i].v_PixelNum_X / v_TexWidth, 
					                           m_SpriteRect[i].v_PixelNum_Y / v_TexHeight 
					                           );
					m_SpriteUv[i] = rect;
				}
				
				// 计算转换时间
				m_fIntervalTime = 0;
				if(m_SpriteUv != null && m_SpriteUv.Length > 0)
				{
					int iLength = m_SpriteUv.Length;
					// A valid range times only its frames; for example from 2 to 6 over 1 second
					// gives 0.2 seconds each.
					if(m_to > m_from && m_to <= m_SpriteUv.Length)
					{
						iLength = Mathf.Min(m_to + 1, m_SpriteUv.Length) - m_from;
					}

					m_fIntervalTime = v_CycleTime / iLength;
				}
				// Starting the timer at the interval lets the first unpaused Update step at once.
				m_fCurTime = m_fIntervalTime;
				
				if(m_reverse)
				{
					// When m_to is outside the table, reverse play keeps whatever index was
					// already set; on a fresh object that is 0.
					if(m_to < m_SpriteUv.Length)
					{
						m_iIndex = m_to;
					}
				}
				else
				{
					m_iIndex = 0;
					// Forward play starts at m_from when it is a valid index, and at 0 otherwise.
					if(m_from < m_SpriteUv.Length)
					{
						m_iIndex = m_from;
					}
				}
				V_UvRect = m_SpriteUv[m_iIndex];

				// F_InitSprite runs after the first frame's UVs have been assigned to V_UvRect.
				F_InitSprite();
			}
		}
		
		public void F_Stop(bool bStop)
		{
			m_bStop = bStop;
		}
		
		public void F_Split(int iRowStart, int iColStart, int iRowLen, int iColLen, int iRowNum, int iColNum)
		{
			// Builds the same grid of equal cells as the row and column settings describe, but
			// keeps it in pixel units. For example, 2 rows by 2 columns over a 512 region gives
			// four 256 by 256 rects.
			int iSpriteLen = iRowNum * iColNum;
			m_SpriteRect = new SpriteRect_o[iSpriteLen];
			
			if(iRowStart > v_TexWidth)
			{
				iRowStart = v_TexWidth;
			}
			if(iRowStart + iRowLen > v_TexWidth)
			{
				iRowLen = v_TexWidth - iRowStart;
			}
			
			if(iColStart > v_TexHeight)
			{
				iColStart = v_TexHeight;
			}
			if(iColStart + iColLen > v_TexHeight)
			{
				iColLen = v_TexHeight - iColStart;
			}
			
			// fRowWidth is a cell's height and fColWidth its width, despite the names.
			float fRowWidth = (float)iColLen / iRowNum;
			float fColWidth = (float)iRowLen / iColNum;
			
			for(int i=0; i<iRowNum; i++)
			{
				for(int j=0 ;j<iColNum; j++)
				{
					SpriteRect_o rect = new SpriteRect_o();
					rect.v_StartPixel_X = iRowStart + fColWidth * j;
					rect.v_StartPixel_Y = iColStart + fRowWidth * i;
					rect.v_PixelNum_X = fColWidth;
					rect.v_PixelNum_Y = fRowWidth;
					
					// Rows are stored in reverse, so index 0 holds the row with the largest y.
					// With 2 rows and 2 columns, i=0, j=0 goes to index 2.
					m_SpriteRect[(iRowNum - i - 1) * iColNum + j] = rect;
				}
			}
		}
		
		public Rect F_GetAniRect()
		{
			Rect pRect = new Rect(0, 0, 0, 0);
			
			// A null list returns the zero rect. Otherwise the rect covers the union of all
			// frames, divided by the texture size.
			if( m_SpriteRect != null )
			{
				float fBaseMinX = float.MaxValue;
				float fBaseMinY = float.MaxValue;
				float fBaseMaxX = float.MinValue;//浮点类型的最小值,-3.402823E+38 
				float fBaseMaxY = float.MinValue;
				
				for( int i=0; i<m_SpriteRect.Length; i++)
				{
					if( m_SpriteRect[i].v_StartPixel_X < fBaseMinX )
					{
						fBaseMinX = m_SpriteRect[i].v_StartPixel_X;
					}
					if( m_SpriteRect[i].v_StartPixel_Y < fBaseMinY )
					{
						fBaseMinY = m_SpriteRect[i].v_StartPixel_Y;
					}
					if( m_SpriteRect[i].v_StartPixel_X + m_SpriteRect[i].v_PixelNum_X > fBaseMaxX )
					{
						fBaseMaxX = m_SpriteRect[i].v_StartPixel_X + m_SpriteRect[i].v_PixelNum_X;
					}
					if( m_SpriteRect[i].v_StartPixel_Y + m_SpriteRect[i].v_PixelNum_Y > fBaseMaxY )
					{
						fBaseMaxY = m_SpriteRect[i].v_StartPixel_Y + m_SpriteRect[i].v_PixelNum_Y;
					}
				}
				
				fBaseMinX /= v_TexWidth;
				fBaseMaxX /= v_TexWidth;
				fBaseMinY /= v_TexHeight;
				fBaseMaxY /= v_TexHeight;
				
				pRect = new Rect( fBaseMinX, fBaseMinY, fBaseMaxX-fBaseMinX, fBaseMaxY-fBaseMinY );
			}
			
			return pRect;
		}
		

		// Update is called once per frame
		void Update () 
		{	
			// Playback waits until m_Mesh exists.
			if(!m_bStop && m_Mesh != null)
			{
				m_fCurTime += Time.deltaTime * m_fSpeedZoom;

				if( m_fCurTime > m_fIntervalTime ) 
				{
					
					// The current frame is shown before the index moves, so the frame at a range
					// end has already appeared when the wrap or stop logic runs.
					V_UvRect = m_SpriteUv[m_iIndex];
					m_fCurTime = 0;
					

					if(m_reverse)
					{
						m_iIndex --;
					}
					else
					{
						m_iIndex ++;
					}
					
					int icount = 0;
					// icount is the exclusive end of forward play. For example, from 2 to 5 in an
					// 8-frame table gives 6, so frames 2 to 5 repeat.
					if(m_to > m_from && m_to < m_SpriteUv.Length)
					{
						icount = m_to + 1;
					}
					else
					{
						icount = m_SpriteUv.Length;
					}

					if(m_reverse)
					{
						int index = 0;
						// The reverse lower bound is m_from when it is a valid index, and 0
						// otherwise.
						if(m_from >= 0 && m_from < m_SpriteUv.Length)
						{
							index = m_from;
						}

						if(m_iIndex < index)
						{
							if(v_bLoop)
							{
								// A looping reverse animation jumps back to m_to when it is a
								// valid positive index, and to the last frame otherwise.
								if(m_to < m_SpriteUv.Length && m_to > 0)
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
								// Without looping, reverse play parks the index at the range top
								// and stops. The frame on screen stays the lowest one already
								// shown.
								m_iIndex = (m_to < m_SpriteUv.Length && m_to > 0) ? m_to : m_SpriteUv.Length - 1;
								m_bStop = true;
							}
						}
					}
					else
					{
						if(m_iIndex >= icount)
						{
							if(v_bLoop)
							{
								if(m_from < m_SpriteUv.Length)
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
								// Without looping, forward play resets the index to the range
								// start and stops. No further frame is applied, so the end frame
								// stays on screen.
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

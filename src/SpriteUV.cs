/*
 * Scrolls a UISprite's atlas rectangle every frame, so the region of the atlas it shows slides
 * across.
 */
using UnityEngine;

public class SpriteUV : MonoBehaviour {

	private bool m_StartMove = false;
	private UISprite m_FilledSprite;
	private UISpriteData m_SpriteData;
	public int V_XMoveSpeed = 1;
	public int V_YMoveSpeed = 1;

	// Use this for initialization
	void Start () {
		m_FilledSprite = base.GetComponent<UISprite>();
		if(m_FilledSprite != null)
		{
			m_SpriteData = m_FilledSprite.GetAtlasSprite ();
			if(m_SpriteData != null)
			{
				m_StartMove = true;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(m_StartMove == true)
		{
			// Speeds are added once per frame, not per second; MarkAsChanged makes NGUI rebuild
			// the sprite.
			m_SpriteData.x += V_XMoveSpeed;
			m_SpriteData.y += V_YMoveSpeed;
			m_FilledSprite.MarkAsChanged ();
		}
	}
}

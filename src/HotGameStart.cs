/*
 * Boots the game: Awake records the singleton, blocks one second, derives a render resolution from
 * the native screen size and a stored design height, and shows a logo. After 3.5 seconds, load
 * clears the logo, may play an intro movie and adds the receiver, resolution and entry components.
 * The computed size is cached behind GetScreenSize, so regaining focus or resuming only reapplies
 * it until setDesignContentScale(int) clears the flag.
 */
using UnityEngine;

using MU;
using MU.Tool;
using MU.Define;
using System;
using MU.Scence.Battle;
using System.Threading;

public class HotGameStart : MonoBehaviour
{
	[SerializeField]
	private ScreenTexture m_Logo;

	public static int DESIGNAME_RESOLUTION_HEIGHT = 720;
	private static HotGameStart instance;

	public static HotGameStart GetInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;

		// The singleton is assigned even when the component is disabled; only the startup work is
		// skipped.
		if (!this.enabled)
			return;

		Thread.Sleep (1000);
        
		InitResolution();
		
		// Cancels any pending Invoke on this behaviour before scheduling load, so load is queued
		// only once.
		CancelInvoke();
		
		m_Logo.F_Init ();
		m_Logo.F_ShowLogo ();
		Invoke( "load" , 3.5f);
	}

	void OnApplicationFocus(bool isFocus) {
		if (isFocus) {
			//游戏窗口被激活
			setDesignContentScale();
		}
	}

	void OnApplicationPause(bool paused) {
		if (paused) {
			//注意这里，游戏窗口被最小化或者切换到后台
		} else {
			//游戏窗口被还原或者切换到前台
			setDesignContentScale();

		}

	}

	void load() 
	{
		m_Logo.F_Clear ();

		// The movie is skipped only when the shared "isRestart" value is "1"; clearing it below
		// means the next launch plays the movie.
		if (!PhoneHelper.GetInstance().F_GetShareValue ("isRestart").Equals ("1")) 
		{
			Handheld.PlayFullScreenMovie("JG-logo_0307.mp4",Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.Fill);
		}

		PhoneHelper.GetInstance().F_SaveShareValue ("isRestart", string.Empty); 

		gameObject.AddComponent<PhoneMsgReceiver>();
		gameObject.AddComponent<ResolutionMgr>();
		gameObject.AddComponent<GameEnter>();
	}
	int maxResolutionHeight = -1;
	int maxResolutionWidth = -1;

	/// <summary>
	/// 初始化分辨率信息
	/// </summary>
    void InitResolution()
	{

        Screen.fullScreen = true;
		maxResolutionWidth  =  Screen.currentResolution.width;
		maxResolutionHeight = Screen.currentResolution.height;

		designateResolutionHeight = SystemSettingMgr.GetInstance().F_GetBuiltinIntSettingVal(EM_SettingConstant.ScreenResolution);

		// A stored value of zero falls back to the 720 default.
		if( designateResolutionHeight == 0)
			designateResolutionHeight = DESIGNAME_RESOLUTION_HEIGHT;
		setDesignContentScale();
	}


	public int GetContentHeightScale()
	{
		return scaleHeight;
	}


	public int GetContentHeightScaleOrigin()
	{
		return DESIGNAME_RESOLUTION_HEIGHT;
	}
	
	private bool GetScreenSize = false;
	int scaleWidth = 0;
	int scaleHeight = 0;
	int designateResolutionHeight = 0;//游戏设置的分辨率高度 初始
	/// <summary>
	/// 动态改变游戏分辨率的设计分辨率高度
	/// </summary>
 	public void setDesignContentScale(int vDesignateHeight)
	{
		// An unchanged height returns early, leaving the cached scale and the current resolution
		// as they are.
		if (vDesignateHeight == designateResolutionHeight)
			return;
		designateResolutionHeight = vDesignateHeight;
		GetScreenSize = false;
		setDesignContentScale();
	}


	/// <summary>
	/// 改变游戏分辨率的设计分辨率高度
	/// </summary>
	private void setDesignContentScale()
	{
		if(!GetScreenSize)
		{
			int DesignHeight = designateResolutionHeight;
			// A portrait screen always uses a design height of 1280, ignoring the setting.
			if( maxResolutionHeight > maxResolutionWidth)
			{
				DesignHeight = 1280;
			}

			// For example, a 1920x1080 screen with a design height of 720 gives 720*1920/1080 =
			// 1280, so the resolution becomes 1280x720.
			int designWidth = DesignHeight * maxResolutionWidth / maxResolutionHeight;

			// Scales only when the screen exceeds the design size on both axes; otherwise the
			// screen's own size is used.
			if (maxResolutionHeight > DesignHeight && maxResolutionWidth > designWidth)
			{
				scaleWidth = designWidth;
				scaleHeight = DesignHeight;
			}
			else
			{
				scaleWidth = maxResolutionWidth;
				scaleHeight = maxResolutionHeight;
			}
			// For example, 2340x1080 is wider than 16:9, so a non-PhoneX device is forced to
			// 1280x720 with a design height of 720.
			if (maxResolutionHeight > 0 && maxResolutionWidth/(float)maxResolutionHeight > 16f/9f)
			{
				bool IS_PHONE_X = PhoneHelper.GetInstance().F_IsPhoneX();
                if( !IS_PHONE_X)//所有的全面屏机型兼容全像素
				{
					scaleHeight = DesignHeight;
					scaleWidth = (int)(DesignHeight * 16f / 9f); 
				}
			}

			GetScreenSize = true;
		}

		if(GetScreenSize && scaleWidth>0 && scaleHeight>0)
		{
			// A portrait result leaves the cache invalid, so each focus or resume recomputes the
			// size.
			if( scaleHeight > scaleWidth)
				GetScreenSize = false;
			Debuger.Log("分辨率调整为" + scaleWidth + "x" + scaleHeight + " 原始：" + maxResolutionWidth + "x" + maxResolutionHeight);
			Screen.SetResolution(scaleWidth, scaleHeight, true);
		}
	}

}

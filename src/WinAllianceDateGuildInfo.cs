/*
 * Fills a guild info window from a cross-guild info record. It shows the guild name with any text
 * before the first dot dropped, the server name, the assisting guild (or a localized placeholder
 * when there is none), and the booked score.
 */
using UnityEngine;
using Core.Panel;
using MU.Define;
using System;

public class WinAllianceDateGuildInfo : BaseWindow
{
	#region 成员变量

    [SerializeField]
    private UILabel m_guildNameL;
    [SerializeField]
    private UILabel m_scoreL; 
    [SerializeField]
    private UILabel m_friendGuildNameL; 
    [SerializeField]
    private UILabel m_dateScoreL;  
    #endregion
	#region 属性访问器	
	#endregion
	#region Unity回调
	void Update ()
	{
	}
	#endregion
	
	#region 覆盖方法
	public override bool F_CheckCanOpen()
	{
		ShowSecondLevelWindowEffect();
		return true;
	}
	
	public override EM_WinType F_GetWinType()
	{
		return EM_WinType.WinAllianceDateGuildInfo;
	}
	
	#endregion

	#region 成员方法
    public void F_SetData(MU.Data.Net.CrossGuildInfo info)
    {
        if (info != null)
        {
            this.gameObject.SetActive(true);
            // Keeps only the text between the first and second dots when a dot is present. For
            // example, "s1.Name" becomes "Name", "a.b.c" becomes "b", and a name with no dot is
            // shown unchanged.
            m_guildNameL.text = info.guildName.Split('.').Length > 1 ? info.guildName.Split('.')[1] : info.guildName;
            m_scoreL.text = info.serverName.ToString();  //读服务器名
            // An assisting guild name that is null or empty is replaced by localized placeholder
            // text.
            m_friendGuildNameL.text = string.IsNullOrEmpty(info.assistGuildName) ? Localization.Get("script_WinAllianceDateGuildInfo_desc0") : info.assistGuildName;
            m_dateScoreL.text = info.bookedScore.ToString();
        }
    }
	void OnDisable ()
	{
	
	}
    #endregion
}

/*
 * Fills one row of a guild honor ranking list with a rank label, a name and icons for the row's
 * rewards. The caller passes a rank and an optional reward entry. Ranks 1 to 3 get their own
 * background, flag and rank sprites and a name color. Other ranks get a text range built from the
 * entry. Reward icons are cloned from a template item and laid out side by side.
 */
using UnityEngine;
using MU.Data.Net;
using MU.Common;
using MU.UI.Base;
using MU.Scence.Battle;
using System.Runtime.InteropServices;
using System.Collections.Generic;

public class GuildHonorRankItem : BaseMonoBehaviour
{
	[SerializeField]
	UILabel m_rank;
	[SerializeField]
	UILabel m_name;
	[SerializeField]
	UISprite m_spFlag;
	[SerializeField]
	UISprite m_spBG;
	[SerializeField]
	UISprite m_spRank;
	[SerializeField]
	ItemIconBase m_BaseItem;
	void onToggleChange ()
	{
	}

	string FormatName (string str)
	{
		// Keeps the text after the first '.'. With no '.', IndexOf gives -1, so the whole string
		// is returned; "12.Alpha" gives "Alpha".
		return str.Substring (str.IndexOf ('.') + 1);
	}
	public void F_SetGuildHonorRankInfo (int rank, HonorRewardPanleRank haInfo)
	{
		// Resets every part first, so a reused row keeps no sprites or text from an earlier rank.
		m_rank.text = string.Empty;
		m_name.text = "--";
		m_spBG.gameObject.SetActive (false);
		m_spFlag.gameObject.SetActive (false);
		m_spRank.gameObject.SetActive (false);
		if (rank == 1) {
			m_spBG.gameObject.SetActive (true);
			m_spBG.spriteName = "saijimubiao_0006";
			m_spFlag.gameObject.SetActive (true);
			m_spRank.gameObject.SetActive (true);
			m_spFlag.spriteName = "saijimubiao_0002";
			m_spRank.spriteName = "tongyong_0299";
			m_name.color = new Color32(227, 149, 0,255);
		} else if (rank == 2) {
			m_spBG.gameObject.SetActive (true);
			m_spBG.spriteName = "saijimubiao_0007";
			m_spFlag.gameObject.SetActive (true);
			m_spRank.gameObject.SetActive (true);
			m_spFlag.spriteName = "saijimubiao_0003";
			m_spRank.spriteName = "tongyong_0300";
			m_name.color = new Color32 (0, 147,225,255);
		} else if (rank == 3) {
			m_spBG.gameObject.SetActive (true);
			m_spBG.spriteName = "saijimubiao_0008";
			m_spFlag.gameObject.SetActive (true);
			m_spRank.gameObject.SetActive (true);
			m_spFlag.spriteName = "saijimubiao_0004";
			m_spRank.spriteName = "tongyong_0301";
			m_name.color = new Color32 (40, 201,0, 255);
		}else {
			m_name.color = new Color32(217,197,145,255);
			m_rank.text = string.Empty;
		}
		if (haInfo != null) {
			if(rank>3){
				// rankRange is read as "a_b". For "4_10" the label shows both bounds, and for
				// "5_5" the single-value format is used.
				int a = int.Parse(haInfo.rankRange.Split('_')[0]);
				int b = int.Parse(haInfo.rankRange.Split('_')[1]);
				if(a!=b){
					m_rank.text = Localization.Format("design_guildhonor_rank14", a, b);
				}else{
					m_rank.text = Localization.Format("design_guildhonor_rank16", a); 
				}
			}
			if (!string.IsNullOrEmpty (haInfo.name)) {
				m_name.text = FormatName(haInfo.name);
			}

			// Each reward is "id_amount_bind_job", and rewards are separated by commas. Empty
			// entries, such as those left by a trailing comma, are skipped below.
			string[] rewards = haInfo.rewards.Split(',');
			if (rewards != null&&rewards.Length>0) {
				for(int j =0 ;j<rewards.Length;j++){
					if (string.IsNullOrEmpty (rewards [j]))
						continue;
					int id = int.Parse(rewards[j].Split('_')[0]);
					int amount = int.Parse(rewards[j].Split('_')[1]);
					int bind = int.Parse(rewards[j].Split('_')[2]);
					int job=0;
					// If the plain parse fails, the first character is dropped before parsing
					// again. A job of 0 means the reward is shown for every job.
					if(!int.TryParse(rewards[j].Split('_')[3],out job)){
						//格式为j48
						int.TryParse(rewards[j].Split('_')[3].Remove(0,1),out job);
					}
					//其他职业的奖励不在此处展示
					if(job>0){
						// A job-specific reward appears only when it matches the player's base
						// job.
						int heroJob = UtilJob.F_GetBaseJobId((int)BattleMgr.GetInstance ().V_UserModel.F_GetRealJob());
						if(heroJob!=job){
							continue;
						}
					}
					ItemIconBase _item = Instantiate (m_BaseItem).GetComponent<ItemIconBase> ();
					if (_item != null) {
						// Clones share the template's parent, so they sit beside it in the same
						// container.
						_item.transform.parent = m_BaseItem.transform.parent;
						// The x offset uses the raw index j, so each skipped entry leaves an empty
						// 108-unit slot.
						_item.transform.localPosition = new Vector3(108*j,0,0);
						_item.transform.localScale = Vector3.one;
						_item.gameObject.SetActive (true);
						_item.F_Refresh (id);
						_item.F_SetNum (amount);
						_item.F_SetBind (bind > 0 ? true: false);
					}
				}
			}
		}
	}
}

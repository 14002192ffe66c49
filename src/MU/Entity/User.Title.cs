using System;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Tool;
using UnityEngine;

namespace MU.Entity
{
	/// <summary>
	/// Shows a title (its icon or the name of a new-style title) on the widgets of any window.
	/// </summary>
	public partial class User
	{
		/// <summary>
		/// Puts the icon of title pTitleId on pIcon; the icon is hidden for an unknown title.
		/// </summary>
		public void F_SetPlayerTitle(int pTitleId, UITexture pIcon)
		{
			if (pIcon == null)
			{
				return;
			}
			CTitle cfg = DBMgr.GetInstance().V_TitleConfigDB.F_GetTitleInfo(pTitleId);
			if (cfg == null || string.IsNullOrEmpty(cfg.q_icon))
			{
				pIcon.gameObject.SetActive(false);
				return;
			}
			pIcon.gameObject.SetActive(true);
			TextureAtlas.GetInstance().F_SetTexture(pIcon, EM_ResPathStyle.TitleIcon, cfg.q_icon);
		}

		/// <summary>
		/// Writes the name of new-style title pTitleId into pLabel (hidden when there is none),
		/// optionally in a given font size, then lays out pTable and calls pCallBack, since the
		/// label's width has changed.
		/// </summary>
		public void F_SetPlayerNewTitleName(int pTitleId, UILabel pLabel, Component pEffParent = null, bool pShowEff = false, int pFontSize = 0, Action pCallBack = null, UITable pTable = null)
		{
			if (pLabel == null)
			{
				return;
			}
			CNewtitle cfg = pTitleId > 0 ? DBMgr.GetInstance().V_NewTitleDB.F_GetRecByTitleId(pTitleId) : null;
			if (cfg == null)
			{
				pLabel.text = string.Empty;
				pLabel.gameObject.SetActive(false);
			}
			else
			{
				pLabel.gameObject.SetActive(true);
				pLabel.text = cfg.q_title_name;
				if (pFontSize > 0)
				{
					pLabel.fontSize = pFontSize;
				}
			}
			if (pEffParent != null && pShowEff)
			{
				pEffParent.gameObject.SetActive(cfg != null && cfg.q_shining > 0);
			}
			if (pTable != null)
			{
				pTable.Reposition();
			}
			if (pCallBack != null)
			{
				pCallBack();
			}
		}
	}
}

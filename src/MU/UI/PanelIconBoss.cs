/*
 * Shows a boss marker on the map. Init sets the base icon type and grid cell, fills the name and
 * level labels, then applies the dead or alive look, which tints the icon and labels grey or white
 * and shows or hides the killed sprite.
 */
using UnityEngine;


namespace MU.UI
{
	class PanelIconBoss : MapIconEntity
	{
		
		public PanelIconBoss()
		{
		}
		
		/// <summary>
		/// Each access searches the child by name again; nothing is cached.
		/// </summary>
		UILabel nameLbl 
		{
			get
			{
				return base.transform.FindChild( "LblName" ).GetComponent< UILabel >();
			}
		}
		UILabel lvLbl 
		{
			get
			{
				return base.transform.FindChild( "LblLevel" ).GetComponent< UILabel >();
			}
		}
		UISprite spBossKilled 
		{
			get
			{
				return base.transform.FindChild( "SpKilled" ).GetComponent< UISprite >();
			}
		}
		public void F_Init(Vector2 pV2Grid, string name, string lv, bool isdead )
		{
			F_Init(EM_MapIconType.Icon_6, 0, pV2Grid);
			// Shows only the text before the first '|': "Orc King|x" becomes "Orc King".
			nameLbl.text = name.Split('|')[0];
			lvLbl.text = string.Format("Lv.{0}", lv);
			
			Dead(isdead);
		}
		
		/// <summary>
		/// Can be called alone later to switch the look without reinitialising.
		/// </summary>
		public void Dead(bool isdead)
		{
			if(isdead)
			{
				base.GetComponent<UISprite>().color = new Color32(0x45, 0x45, 0x45, 255);
				nameLbl.color = new Color32(0x45, 0x45, 0x45, 255);
				lvLbl.color = new Color32(0x45, 0x45, 0x45, 255);
				spBossKilled.gameObject.SetActive(true);
			}
			else
			{
				base.GetComponent<UISprite>().color = new Color32(0xff, 0xff, 0xff, 255);
				nameLbl.color = new Color32(0xff, 0xff, 0xff, 255);
				lvLbl.color = new Color32(0xff, 0xff, 0xff, 255);
				spBossKilled.gameObject.SetActive(false);
			}
		}
	}
}

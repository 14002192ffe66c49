/*
 * Popup that reads a dungeon's config by id and shows its extra-condition description and a reward
 * preview. Refresh clones a hidden template icon once for each reward and lays the clones out in a
 * grid.
 */
using UnityEngine;
using System;
using MU.UI;
using MU.UI.Boss;
using MU.UI.Common;
using MU.Define;
using MU.Data.Config;
using Core.Panel;
using MU.UI.Base;
using MU.Manager;
namespace MU.UI.Boss
{
    public class WinChallengeDrop : BaseWindow
    {
        [SerializeField]
        private UILabel des;

        [SerializeField]
        private ItemIconBase icon;

        protected override void Awake()
        {
            base.Awake();
        }

        protected override void Start()
        {
            base.Start();
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinChallengeDrop;
        }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        public override void F_ShowIndexTab(int pTabIndex)
        {
        }

        public void Refresh(int id)
        {
            CDungeonBase info = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(id);
            if (info != null)
            {
                // The localization key is the fixed prefix plus the text before the first '_' in
                // q_addit_condition.
                des.text = Localization.Get("design_dragon_desc" + info.q_addit_condition.Split('_')[0]);
                // q_reward_show is split on both '_' and ';' into a flat run of item id, count,
                // item id, count. An odd total means the pairs don't line up, so nothing is drawn.
                string[] items = info.q_reward_show.Split('_', ';');
                if (items != null && items.Length > 0 && items.Length % 2 == 0)
                {
                    int count = 0;
                    for (int i = 0; i < items.Length; i += 2)
                    {
                        ItemIconBase iicon = GameObject.Instantiate(icon.gameObject).GetComponent<ItemIconBase>();
                        if (iicon != null)
                        {
                            iicon.transform.parent = icon.transform.parent;
                            iicon.transform.localScale = Vector3.one;
                            // Icons are placed four per row, 112 apart, with each row 94 lower;
                            // the fifth icon (count 4) lands at (0, -94).
                            iicon.transform.localPosition = new Vector3(112 * (count % 4), -94 * (count / 4), 0);
                            iicon.gameObject.SetActive(true);
                            iicon.F_Refresh(int.Parse(items[i]));
                            iicon.F_SetNum(int.Parse(items[i + 1]));
                            count++;
                        }
                    }
                }
            }
        }
    }
}

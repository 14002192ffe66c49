/*
 * Builds a vertical list of resource entries once, when the panel starts. It takes the resource
 * config rows, sorts them by q_order, drops rows gated above the player's level, and clones the
 * template cell for each remaining row. Each clone's first UIButton is mapped in m_dic to its row,
 * so one shared click handler can open either q_openui or the WinWayGetItem window with
 * q_accress_ui.
 */
using System;
using System.Collections.Generic;
using Core.Panel;
using MU.Common;
using MU.Data.Config;
using MU.Manager;
using MU.Tool;
using MU.UI.Compound;
using UnityEngine;

namespace MU.UI
{
    public class Panelresource : Core.Panel.BaseTabPanel
    {
        [SerializeField]
        private GameObject m_cell;

        /// <summary>
        /// Keyed by button instance ID. The click handler reads UIButton.current instead of a
        /// captured row, so this map is how a click finds its config.
        /// </summary>
        Dictionary<int, CBianqiang> m_dic = new Dictionary<int, CBianqiang>();

        public Panelresource()
        {
        }

        private void Start()
        {
            List<CBianqiang> configs = DBMgr.GetInstance().V_CStrongConfigDB.getResource();
            configs.Sort((a, b) => a.q_order.CompareTo(b.q_order));
            int index = 0;
            foreach (CBianqiang config in configs)
            {
                string[] levels = config.q_level.Split('_');
                // Only a q_level with at least two '_' parts gates the row. For "1_30" the row
                // appears from player level 30; a single-part value always shows it.
                if (levels.Length > 1)
                {
                    if (Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_Level < int.Parse(levels[1]))
                    {
                        continue;
                    }
                }
                GameObject item = UnityEngine.Object.Instantiate(this.m_cell);
                item.SetActive(true);
                item.transform.parent = this.m_cell.transform.parent;
                // Rows stack 137 units apart, so the third shown row sits at y = -274. index
                // counts only shown rows, so skipped rows leave no gaps.
                item.transform.localPosition = new Vector3(0f, -137 * index, 0f);
                item.transform.localScale = Vector3.one;
                index++;

                // Config text marks line breaks with the two characters /n, which become real
                // newlines here.
                item.transform.FindChild("des").GetComponent<UILabel>().text = config.q_localization2.Replace("/n", "\n");
                item.transform.FindChild("Icon/LblIconText").GetComponent<UILabel>().text = config.q_icon_txt;
                AtlasHelper.GetInstance().F_ChangeImageAtlas(item.transform.FindChild("Icon").GetComponent<UISprite>(), PathHelper.GetInstance().F_GetResPath(Define.EM_ResPathStyle.BagItemIcon, config.q_icon), true);
                UIButton button = item.transform.GetComponentsInChildren<UIButton>(true)[0];
                if (button != null)
                {
                    m_dic.Add(button.GetInstanceID(), config);
                    EventDelegate.Add(button.onClick, () =>
                    {
                        int id = UIButton.current.GetInstanceID();
                        if (m_dic.ContainsKey(id))
                        {
                            if (string.IsNullOrEmpty(m_dic[id].q_accress_ui))
                            {
                                Util.F_FastToOtherPanel(m_dic[id].q_openui);
                            }
                            else
                            {
                                UIManager.GetInstance().F_ShowWin(Define.EM_WinType.WinWayGetItem, true, (win) =>
                                {
                                    WinWayGetItem wayWin = win as WinWayGetItem;
                                    if (wayWin)
                                    {
                                        wayWin.F_InitWay(m_dic[id].q_accress_ui);
                                    }
                                }, true);
                            }
                        }
                    });
                }
            }
        }

        private void OnEnable()
        {
        }
    }
}
